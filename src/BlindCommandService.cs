/*
 * Runs part-hiding and part-showing commands against the active work frame on background threads
 * while keeping a WinForms status label and message boxes up to date. Each public command method
 * checks its input on the calling thread, then starts a background STA thread. That thread reads
 * the part tree, picks parts, sends commands through SxSys.command in batches of 100, and then
 * tries to activate the external application. All UI work goes through UpdateStatus and
 * ShowMessage, which marshal onto the owner form's thread. The optional onCompleted callback is
 * invoked on that thread in the worker's finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using sxnet;

namespace BlindPartsTool
{
    /// <summary>
    /// ブラインドコマンド群とその実処理を集約するサービスクラス。
    /// - 単一コマンド実行（非表示 / 表示 などのシンプル命令）
    /// - 一括非表示 (ExecuteBlindAll)
    /// - キーワード検索および非表示 (ExecuteBlindParts)
    /// </summary>
    public class BlindCommandService
    {
        /// <summary>
        /// Serves as the owner of every dialog and as the control used for Invoke, so every UI
        /// touch from a worker thread depends on it. A disposed form makes those helpers return
        /// silently.
        /// </summary>
        private readonly Form ownerForm;
        private readonly ToolStripStatusLabel statusLabel;

        // コンストラクタ
        public BlindCommandService(Form form, ToolStripStatusLabel label)
        {
            // Both arguments are required because every worker path uses the form for marshalling
            // and the label for progress text.
            this.ownerForm = form ?? throw new ArgumentNullException(nameof(form));
            this.statusLabel = label ?? throw new ArgumentNullException(nameof(label));
        }

        /// <summary>
        /// 単一ブラインドコマンド（信頼区間非表示 / 信頼区間表示 など）を送信する共通メソッド
        /// 例: ";BLDINV", ";BLDVIS" など
        /// </summary>
        public void ExecuteSimpleBlindCommand(string command, string actionName, Action onCompleted = null)
        {
            // The command goes out on its own thread so the UI thread is never blocked while
            // SxSys.command runs.
            Thread th = new Thread(() =>
            {
                try
                {
                    UpdateStatus($"{actionName} コマンド送信中...");
                    // The command is sent as a one-element array, unlike the batch methods below,
                    // which wrap part picks between a leading command and a trailing "@GO".
                    SxSys.command(new[] { command }, true);

                    UpdateStatus($"{actionName} コマンド送信済");

                    // 処理完了後、iCAD をアクティブに（ユーティリティ呼び出し）
                    if (!ShaftModelingTool.AppActivater.ActivateApplication("icadx"))
                    {
                        // 失敗してもログだけ残して継続
                        Console.WriteLine("iCADのアクティベーションに失敗しました。処理を継続します。");
                    }
                }
                catch (Exception ex)
                {
                    // ownerForm に対して Show
                    ShowMessage($"{actionName} の実行中にエラーが発生しました:\n{ex.Message}", "エラー");
                }
                finally
                {
                    // UI更新はオーナースレッドで呼ぶ
                    // A form closed while the worker ran is disposed and gets no callback.
                    if (onCompleted != null && !ownerForm.IsDisposed)
                    {
                        // Control.Invoke is synchronous, so the worker thread waits until the
                        // callback finishes on the UI thread. Because this sits in finally, the
                        // callback fires after success, after a caught error, and after any early
                        // return.
                        ownerForm.Invoke(onCompleted);
                    }
                }
            });

            // The worker is STA, and marked as a background thread so it does not keep the process
            // alive once the main form has exited.
            th.SetApartmentState(ApartmentState.STA);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 「現在表示してある全てのパーツを信頼区間非表示」処理
        /// </summary>
        public void ExecuteBlindAll(CancellationTokenSource cts, Action onCompleted = null)
        {
            // ワークフレームを取得（アクティブでなければ中断）
            SxWF workFrame = SxWF.getActive();
            // This check runs on the calling thread before any worker exists, so onCompleted is
            // called directly here rather than through Invoke.
            if (workFrame == null)
            {
                MessageBox.Show("アクティブなワークフレームが見つかりません。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                onCompleted?.Invoke();
                return;
            }

            Thread th = new Thread(() =>
            {
                try
                {
                    // 最上位パーツの子パーツを取得
                    SxInfPartTree topTree = workFrame.getInfPartTree();
                    // A null tree, a null child array and an empty child array are all treated the
                    // same way: no commands are sent, and the finally block below still runs
                    // onCompleted.
                    if (topTree == null || topTree.child_list == null || topTree.child_list.Length == 0)
                    {
                        ShowMessage("最上位パーツの子パーツが見つかりません。", "結果");
                        return;
                    }

                    // Only the direct children of the top tree are taken, not deeper descendants.
                    // Children with no entity part are dropped.
                    var childrenParts = topTree.child_list
                                               .Select(child => child.entpart)
                                               .Where(p => p != null)
                                               .ToList();

                    if (childrenParts.Count == 0)
                    {
                        ShowMessage("対象となるパーツは見つかりませんでした。", "結果");
                        return;
                    }

                    // 100件ずつ分割して処理
                    int totalProcessed = 0;
                    // Parts are sent in slices of 100. For example, 250 parts go out as 100, 100
                    // and 50, and the status reads 100, 200 and then 250 out of 250.
                    for (int i = 0; i < childrenParts.Count; i += 100)
                    {
                        // Cancellation is checked only between batches. Batches already sent stay
                        // applied, and the final status then reports the partial count.
                        if (cts.Token.IsCancellationRequested)
                            break;

                        var batch = childrenParts.Skip(i).Take(100).ToList();

                        // コマンド組み立て
                        List<string> blindCommands = new List<string>();
                        blindCommands.Add(";BLDINV");
                        // Each part is picked by its ID between the leading ";BLDINV" and the
                        // trailing "@GO", so one SxSys.command call covers the whole batch.
                        blindCommands.AddRange(batch.Select(p => $"@ENT;@PICKID ID {p.ID} IDEND"));
                        blindCommands.Add("@GO");

                        SxSys.command(blindCommands.ToArray(), true);

                        totalProcessed += batch.Count;
                        UpdateStatus($"{totalProcessed} 件済（ {childrenParts.Count} 件中）");
                    }

                    // 最終進捗更新
                    UpdateStatus($"完了: {totalProcessed} 件済（ {childrenParts.Count} 件中）");

                    // 処理完了後、iCAD をアクティブに（ユーティリティ呼び出し）
                    if (!ShaftModelingTool.AppActivater.ActivateApplication("icadx"))
                    {
                        Console.WriteLine("iCADのアクティベーションに失敗しました。処理を継続します。");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from SxSys.command partway through, ends the
                    // loop. The parts already processed keep their new state.
                    ShowMessage($"エラーが発生しました: {ex.Message}", "エラー");
                }
                finally
                {
                    if (onCompleted != null && !ownerForm.IsDisposed)
                    {
                        ownerForm.Invoke(onCompleted);
                    }
                }
            });

            th.SetApartmentState(ApartmentState.STA);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 「キーワード検索して非表示」処理
        /// keyword, options は UI から渡す
        /// </summary>
        public void ExecuteBlindParts(string keyword,
                                      bool useMatchedParts,
                                      Func<string, string, bool> matchFunc,
                                      CancellationTokenSource cts,
                                      string searchTarget, // "パーツ名" or "コメント"
                                      Action onCompleted = null)
        {
            // A null or empty keyword is rejected before the thread starts, and onCompleted is
            // called synchronously on the caller's thread.
            if (string.IsNullOrEmpty(keyword))
            {
                MessageBox.Show(ownerForm, "検索ワードを入力してください。", "入力エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                onCompleted?.Invoke();
                return;
            }

            // ワークフレームを取得（アクティブでなければ中断）
            SxWF workFrame = SxWF.getActive();
            if (workFrame == null)
            {
                MessageBox.Show(ownerForm, "アクティブなワークフレームが見つかりません。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                onCompleted?.Invoke();
                return;
            }

            Thread th = new Thread(() =>
            {
                try
                {
                    UpdateStatus("パーツ情報取得中...");

                    // パーツ階層情報を取得（最上位SxInfPartTreeから開始）
                    SxInfPartTree topTree = workFrame.getInfPartTree();
                    // Only a null tree is rejected here. A tree with no children still reaches the
                    // search, because the top node itself is collected as well.
                    if (topTree == null)
                    {
                        ShowMessage("パーツ階層情報を取得できませんでした。", "エラー");
                        return;
                    }

                    // パーツ抽出（階層走査）
                    List<string> partNames = new List<string>();
                    // searchTarget is compared against these exact literals. Any other value
                    // collects names here, but the entity lookup below handles only the two
                    // literals, so entParts stays empty and the not-found message is shown.
                    if (searchTarget == "パーツ名")
                    {
                        CollectPartNamesRecursive(topTree, partNames);
                    }
                    else if (searchTarget == "コメント")
                    {
                        CollectPartCommentsRecursive(topTree, partNames);
                    }
                    else
                    {
                        CollectPartNamesRecursive(topTree, partNames);
                    }

                    // フィルタを適用して重複排除
                    var matchedNames = partNames
                        .Where(name => matchFunc(name, keyword))
                        .Distinct()
                        .ToList();

                    // matchFunc decides the match and may ignore case, but Distinct compares with
                    // ordinal equality. For example, "Bolt" and "BOLT" both survive as separate
                    // entries and are each looked up.
                    if (matchedNames.Count == 0)
                    {
                        ShowMessage("対象となるパーツが存在しません。", "結果");
                        return;
                    }

                    // SxEntPart を実体取得（パーツ名検索はワークフレームから、コメント検索はツリーベースから取得）
                    List<SxEntPart> entParts = new List<SxEntPart>();

                    // Name search asks the work frame for every part with that name, so one
                    // matched name can add several entities.
                    if (searchTarget == "パーツ名")
                    {
                        foreach (string partName in matchedNames)
                        {
                            // Cancelling during lookup stops collecting, but any entities found so
                            // far still go through the batch loop, unless the token is still set
                            // when the first batch check runs.
                            if (cts.Token.IsCancellationRequested)
                                break;
                            var pArray = workFrame.getPartList(partName);
                            if (pArray != null && pArray.Length > 0)
                                entParts.AddRange(pArray);
                        }
                    }
                    else if (searchTarget == "コメント")
                    {
                        // ツリーを掘ってコメントに合致するSxInfPartTreeからSxEntPartを取りに行く
                        foreach (string comment in matchedNames)
                        {
                            if (cts.Token.IsCancellationRequested)
                                break;
                            // Each matched comment picks the parts whose own comment is that
                            // comment, so a part is added once.
                            var pl = GetPartsByCommentRecursive(topTree, comment);
                            if (pl != null && pl.Count > 0)
                                entParts.AddRange(pl);
                        }
                    }

                    // This is reached when lookups return nothing, when cancellation stops
                    // collection before anything was found, or when searchTarget matched neither
                    // literal.
                    if (entParts.Count == 0)
                    {
                        ShowMessage("対象となるパーツは見つかりませんでした。", "結果");
                        return;
                    }

                    // コマンド組み立て（100件ずつ分割）
                    string cmdPrefix = useMatchedParts ? ";BLDINV" : ";BLDVIS";
                    // useMatchedParts selects both the command (";BLDINV" or ";BLDVIS") and the
                    // label (実施 or 解除) in the progress text.
                    int totalProcessed = 0;

                    // Batching works the same way as in ExecuteBlindAll: 100 IDs per SxSys.command
                    // call, with cancellation checked before each batch.
                    for (int i = 0; i < entParts.Count; i += 100)
                    {
                        if (cts.Token.IsCancellationRequested)
                            break;

                        var batch = entParts.Skip(i).Take(100).ToList();
                        List<string> cmds = new List<string>();
                        cmds.Add(cmdPrefix);

                        foreach (var p in batch)
                        {
                            cmds.Add($"@ENT;@PICKID ID {p.ID} IDEND");
                        }

                        cmds.Add("@GO");

                        SxSys.command(cmds.ToArray(), true);

                        totalProcessed += batch.Count;
                        string actionLabel = useMatchedParts ? "実施" : "解除";
                        UpdateStatus($"{totalProcessed} 件{actionLabel}（ {entParts.Count} 件中）");
                    }

                    string finalAction = useMatchedParts ? "実施" : "解除";
                    UpdateStatus($"完了: {totalProcessed} 件{finalAction}（ {entParts.Count} 件中）");

                    // 処理完了後、iCAD をアクティブに（ユーティリティ呼び出し）
                    if (!ShaftModelingTool.AppActivater.ActivateApplication("icadx"))
                    {
                        Console.WriteLine("iCADのアクティベーションに失敗しました。処理を継続します。");
                    }
                }
                catch (Exception ex)
                {
                    // A failure shows the message and stops the remaining batches. The finally
                    // block still runs onCompleted.
                    ShowMessage($"エラーが発生しました: {ex.Message}", "エラー");
                }
                finally
                {
                    if (onCompleted != null && !ownerForm.IsDisposed)
                    {
                        ownerForm.Invoke(onCompleted);
                    }
                }
            });

            th.SetApartmentState(ApartmentState.STA);
            th.IsBackground = true;
            th.Start();
        }

        #region ヘルパー

        /// <summary>
        /// パーツ名検索などで使う、マッチ判定関数を返す
        /// </summary>
        public Func<string, string, bool> GetMatchFunction(bool startsWith, bool contains, bool endsWith, bool regex)
        {
            // The flags are tested in a fixed order: startsWith, then contains, then endsWith,
            // then regex, so the first true flag wins. If none is set, the match is an exact,
            // case-insensitive comparison. For example, key "abc" matches "ABCD" with startsWith,
            // but only "abc" or "ABC" with no flags.
            if (startsWith)
                return (name, key) => name.StartsWith(key, StringComparison.OrdinalIgnoreCase);
            if (contains)
                return (name, key) => name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
            if (endsWith)
                return (name, key) => name.EndsWith(key, StringComparison.OrdinalIgnoreCase);
            if (regex)
                return (name, pattern) =>
                {
                    try
                    {
                        // The pattern is compiled again on every call, meaning once for each
                        // collected name, with IgnoreCase so the behaviour matches the other
                        // modes.
                        Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
                        return r.IsMatch(name);
                    }
                    catch
                    {
                        // An invalid pattern makes every name fail to match, so the search ends
                        // with the "no target parts" message rather than an error.
                        return false;
                    }
                };

            // デフォルト：完全一致
            return (name, key) => string.Equals(name, key, StringComparison.OrdinalIgnoreCase);
        }

        // ツリーをたどってパーツ名を収集
        private void CollectPartNamesRecursive(SxInfPartTree node, List<string> result)
        {
            // A null node or a node without inf stops the descent at that point, so its children
            // are not visited either.
            if (node?.inf == null) return;
            result.Add(node.inf.name);
            if (node.child_list != null)
            {
                foreach (var child in node.child_list)
                {
                    CollectPartNamesRecursive(child, result);
                }
            }
        }

        // ツリーをたどってコメントを収集
        private void CollectPartCommentsRecursive(SxInfPartTree node, List<string> result)
        {
            if (node?.inf == null) return;
            string comment = node.inf.comment;
            // Comments that are null, empty or whitespace are not collected, so those parts can
            // never be found by comment search.
            if (!string.IsNullOrWhiteSpace(comment))
            {
                result.Add(comment);
            }
            if (node.child_list != null)
            {
                foreach (var child in node.child_list)
                {
                    CollectPartCommentsRecursive(child, result);
                }
            }
        }

        // コメントに合致する SxInfPartTree を再帰的に探し、それに対応する SxEntPart を返す
        private List<SxEntPart> GetPartsByCommentRecursive(SxInfPartTree node, string comment)
        {
            List<SxEntPart> partsList = new List<SxEntPart>();
            if (node?.inf == null) return partsList;

            // A node whose comment is the matched comment gives its own entity, not those of
            // other parts with the same name.
            if (!string.IsNullOrWhiteSpace(node.inf.comment) && node.inf.comment.Equals(comment))
            {
                // The comparison is ordinal and case-sensitive, unlike matchFunc. It uses the
                // exact comment strings that were collected from this same tree.
                if (node.entpart != null)
                    partsList.Add(node.entpart);
            }

            if (node.child_list != null)
            {
                foreach (var child in node.child_list)
                {
                    // Results from each subtree are appended in depth-first order, parent before
                    // children.
                    partsList.AddRange(GetPartsByCommentRecursive(child, comment));
                }
            }
            return partsList;
        }

        // MessageBox 表示ユーティリティ（非オーナーUIスレッドからでも安全に）
        private void ShowMessage(string text, string title)
        {
            // Returns without showing anything if the form is already disposed, so late errors
            // from a worker are dropped rather than raised.
            if (ownerForm.IsDisposed) return;
            if (ownerForm.InvokeRequired)
            {
                // Because Invoke is synchronous, a worker that calls this stays blocked until the
                // user closes the message box.
                ownerForm.Invoke(new Action(() =>
                {
                    MessageBox.Show(ownerForm, text, title);
                }));
            }
            else
            {
                MessageBox.Show(ownerForm, text, title);
            }
        }

        // ステータスバー更新ユーティリティ（確実に UI スレッドで更新）
        private void UpdateStatus(string message)
        {
            // Like ShowMessage, this silently does nothing after the form is disposed. From a
            // worker it blocks until the label has been updated on the UI thread.
            if (ownerForm.IsDisposed) return;
            if (ownerForm.InvokeRequired)
            {
                ownerForm.Invoke(new Action(() =>
                {
                    statusLabel.Text = message;
                }));
            }
            else
            {
                statusLabel.Text = message;
            }
        }

        #endregion
    }
}
