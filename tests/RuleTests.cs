using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BlindPartsTool.Tests
{
    /// <summary>
    /// The match rules and the error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("前方", "BOLT-M8", "bolt", true)]
        [InlineData("前方", "M8-BOLT", "bolt", false)]
        [InlineData("部分", "M8-Bolt-X", "bOLT", true)]
        [InlineData("後方", "M8-BOLT", "bolt", true)]
        [InlineData("後方", "BOLT-M8", "bolt", false)]
        [InlineData("正規", "BOLT-M8", "^bolt-m\\d$", true)]
        [InlineData("正規", "BOLT-M8", "([", false)]
        [InlineData("", "Bolt", "bOLT", true)]
        [InlineData("", "Bolt-M8", "bolt", false)]
        public void MatchFunctionFollowsTheModeIgnoringCase(string mode, string name, string key, bool expected)
        {
            using (var form = new Form())
            {
                var service = new BlindCommandService(form, new ToolStripStatusLabel());
                var match = service.GetMatchFunction(mode == "前方", mode == "部分", mode == "後方", mode == "正規");
                Assert.Equal(expected, match(name, key));
            }
        }

        [Theory]
        [InlineData(" ", "入力エラー")]
        [InlineData("ナット", "結果")]
        public void EmptyKeywordOrNoMatchShowsItsMessageAndSendsNothing(string keyword, string title)
        {
            using (var h = new FormHarness(JobTests.WorkFrame))
            {
                h.Get<TextBox>("txtSearchWord").Text = keyword;
                h.Click("btnExecute");

                Assert.Equal(new[] { title }, h.MessageTitles);
                Assert.Empty(h.Commands);
            }
        }

        [Fact]
        public void MissingWorkFrameShowsAnErrorAndLeavesTheFormUsable()
        {
            using (var h = new FormHarness(null))
            {
                h.Get<TextBox>("txtSearchWord").Text = "ボルト";
                h.Click("btnExecute");
                h.Click("btnBlindAllExecute");

                Assert.Equal(new[] { "エラー", "エラー" }, h.MessageTitles);
                Assert.Empty(h.Commands);
                Assert.True(h.Get<Button>("btnExecute").Enabled);
            }
        }

        [Fact]
        public void ClosingTheFormWhileASearchRunsLetsItsWorkerEnd()
        {
            using (var h = new FormHarness(JobTests.WorkFrame))
            {
                var service = new BlindCommandService(h.Form, new ToolStripStatusLabel());
                var matching = new ManualResetEventSlim();
                var closed = new ManualResetEventSlim();
                Thread worker = null;
                bool completed = false;
                service.ExecuteBlindParts("Frame", true, (name, key) =>
                {
                    worker = Thread.CurrentThread;
                    matching.Set();
                    closed.Wait();
                    return name == key;
                }, new CancellationTokenSource(), "パーツ名", () => completed = true);

                h.PumpUntil(() => matching.IsSet);
                // The user closes the form; an unhandled exception on the worker would end the process.
                h.Reopen();
                closed.Set();

                Assert.True(worker.Join(10000));
                Assert.False(completed);
                Assert.Equal(new[] { ";BLDINV @ENT;@PICKID ID 3 IDEND @GO" }, h.Commands);
            }
        }
    }
}
