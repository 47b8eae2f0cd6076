using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BlindPartsTool.Tests
{
    /// <summary>
    /// One test a job, driven through the shown MainForm as a user would.
    /// </summary>
    public class JobTests
    {
        internal static readonly string[] WorkFrame =
        {
            "TOP",
            "  ボルトM8\t締結部品",
            "  Frame\tフレーム",
            "    ボルトM8",
            "    Bracket\t支持部品",
            "      ボルトM6\t締結部品",
            "  Washer\t支持部品予備",
        };

        [Fact]
        public void KeywordSearchBlindsAndUnblindsMatchingPartsAtAnyDepth()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                h.Get<TextBox>("txtSearchWord").Text = "ボルト";
                h.Click("btnExecute");
                Assert.Equal("完了: 3 件実施（ 3 件中）", h.Status);

                h.Get<RadioButton>("rbBlindNonMatched").Checked = true;
                h.Click("btnExecute");

                Assert.Equal(new[]
                {
                    ";BLDINV @ENT;@PICKID ID 2 IDEND @ENT;@PICKID ID 4 IDEND @ENT;@PICKID ID 6 IDEND @GO",
                    ";BLDVIS @ENT;@PICKID ID 2 IDEND @ENT;@PICKID ID 4 IDEND @ENT;@PICKID ID 6 IDEND @GO",
                }, h.Commands);
                Assert.Equal("完了: 3 件解除（ 3 件中）", h.Status);
            }
        }

        [Fact]
        public void CommentSearchPicksPartsByTheirComment()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                h.Get<ComboBox>("cmbSearchTarget").SelectedItem = "コメント";
                h.Get<TextBox>("txtSearchWord").Text = "支持";
                h.Click("btnExecute");
                // In exact match a comment that only contains the keyword is not picked.
                h.Get<ComboBox>("cmbMatchMode").SelectedItem = "完全一致";
                h.Get<TextBox>("txtSearchWord").Text = "支持部品";
                h.Click("btnExecute");

                Assert.Equal(new[]
                {
                    ";BLDINV @ENT;@PICKID ID 5 IDEND @ENT;@PICKID ID 7 IDEND @GO",
                    ";BLDINV @ENT;@PICKID ID 5 IDEND @GO",
                }, h.Commands);
            }
        }

        [Fact]
        public void BlindAllSendsTheTopPartsChildrenInBatchesOfHundred()
        {
            // 150 children of the top part; the grandchild under the first one (ID 3) is left out.
            string[] workFrame = new[] { "TOP", "  P0", "    GRANDCHILD" }
                .Concat(Enumerable.Range(1, 149).Select(i => "  P" + i)).ToArray();
            using (var h = new FormHarness(workFrame))
            {
                h.Click("btnBlindAllExecute");

                string[] commands = h.Commands;
                Assert.Equal(2, commands.Length);
                Assert.All(commands, c => Assert.StartsWith(";BLDINV @ENT;@PICKID ID ", c));
                Assert.All(commands, c => Assert.EndsWith(" IDEND @GO", c));
                Assert.Equal(new[] { 100, 50 }, commands.Select(c => c.Split('@').Count(p => p.StartsWith("PICKID"))));
                Assert.StartsWith(";BLDINV @ENT;@PICKID ID 2 IDEND @ENT;@PICKID ID 4 IDEND", commands[0]);
                Assert.EndsWith("@ENT;@PICKID ID 152 IDEND @GO", commands[1]);
                Assert.Equal("完了: 150 件済（ 150 件中）", h.Status);
            }
        }

        [Fact]
        public void OneClickCommandsSendTheirCommand()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                h.Click("btnBlindSelected");
                h.Click("btnBlindOutside");
                h.Click("btnUnblindSelected");
                h.Click("btnUnblindAll");

                Assert.Equal(new[] { ";BLDINV", ";BLDOIV", ";BLDVIS", ";BLDAVS @GO" }, h.Commands);
                Assert.Equal("ブラインド化全解除 コマンド送信済", h.Status);
            }
        }

        [Fact]
        public void AddedFavoriteIsSavedAndLoadedByANewForm()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                h.Get<TextBox>("txtSearchWord").Text = "ボルト";
                h.Click("btnAddFavorite");
                h.Get<TextBox>("txtSearchWord").Text = "M{6,8}";
                h.Click("btnAddFavorite");
                h.Get<TextBox>("txtSearchWord").Text = "  ";
                h.Click("btnAddFavorite");

                Assert.Equal(new[] { "1,ボルト,部分,実施,パーツ名", "2,M{6,8},部分,実施,パーツ名", "#version=1.0.0.0" },
                    File.ReadAllLines(h.FavoritesPath));

                h.Reopen();
                Assert.Equal(new[] { "1|ボルト|部分|実施|パーツ名", "2|M{6,8}|部分|実施|パーツ名" },
                    h.Grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
            }
        }

        [Fact]
        public void DoubleClickedFavoriteSetsTheFormAndRunsItsSearch()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                h.Reopen("1,ブラインド,部分,実施,パーツ名", "2,支持部品,完全,解除,コメント");

                FormHarness.Raise(h.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1));
                h.WaitIdle();

                Assert.Equal("支持部品", h.Get<TextBox>("txtSearchWord").Text);
                Assert.Equal("完全一致", h.Get<ComboBox>("cmbMatchMode").SelectedItem);
                Assert.Equal("コメント", h.Get<ComboBox>("cmbSearchTarget").SelectedItem);
                Assert.True(h.Get<RadioButton>("rbBlindNonMatched").Checked);
                Assert.Equal(new[] { ";BLDVIS @ENT;@PICKID ID 5 IDEND @GO" }, h.Commands);
            }
        }

        [Fact]
        public void FavoritesAreReorderedByDragAndDeletedByTheRightClickMenu()
        {
            using (var h = new FormHarness(WorkFrame))
            {
                foreach (string keyword in new[] { "A", "B", "C" })
                {
                    h.Get<TextBox>("txtSearchWord").Text = keyword;
                    h.Click("btnAddFavorite");
                }

                // Drag row C onto row A.
                Rectangle from = h.Grid.GetCellDisplayRectangle(1, 2, false);
                Rectangle to = h.Grid.GetCellDisplayRectangle(1, 0, false);
                FormHarness.Raise(h.Grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X + 5, from.Y + 5, 0));
                Point drop = h.Grid.PointToScreen(new Point(to.X + 5, to.Y + 5));
                FormHarness.Raise(h.Grid, "OnDragDrop", new DragEventArgs(new DataObject(h.Grid.Rows[2]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));

                Assert.Equal(new[] { "1,C,部分,実施,パーツ名", "2,A,部分,実施,パーツ名", "3,B,部分,実施,パーツ名" },
                    File.ReadAllLines(h.FavoritesPath).Take(3));

                // The context menu runs its own loop, so the right click and the click on 削除
                // come from the X server, as a user's would.
                Rectangle row = h.Grid.GetCellDisplayRectangle(1, 1, false);
                Point at = h.Grid.PointToScreen(new Point(row.X + 5, row.Y + 5));
                using (Process xdotool = Process.Start("xdotool", $"mousemove {at.X} {at.Y} click 3 sleep 0.5 mousemove {at.X + 15} {at.Y + 10} click 1"))
                {
                    h.PumpUntil(() => h.Grid.Rows.Count == 2);
                }

                Assert.Equal(new[] { "1,C,部分,実施,パーツ名", "2,B,部分,実施,パーツ名", "#version=1.0.0.0" },
                    File.ReadAllLines(h.FavoritesPath));
            }
        }
    }
}
