/*
 * Drives the blind-parts window. The form builds a FavoritesManager over the favorites grid and a
 * BlindCommandService tied to the status label, then turns button clicks, grid double-clicks and
 * drags into calls on those two objects. The isProcessing flag, set through SetProcessingState,
 * blocks a second run while one is active. Each run gets a completion callback that resets that
 * state on the UI thread. The combo box texts added in Load are the same literals compared in the
 * execute, add-favorite and double-click handlers, so they must change together.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BlindPartsTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Replaced on each keyword search or blind-all run; the simple command buttons leave it
        /// unchanged, so Cancel acts on the most recent of those two kinds of run.
        /// </summary>
        private CancellationTokenSource cts;
        private BlindCommandService blindService;
        private FavoritesManager favoritesManager;
        /// <summary>
        /// True while a service call runs. Every action handler checks it first, because
        /// SetProcessingState disables only the execute button and the favorites grid.
        /// </summary>
        private bool isProcessing = false;

        // DataGridView ドラッグ用
        private Point dragStartPoint = new Point();
        /// <summary>
        /// Row under the pointer at the last left press, or -1 when the press hit no row, such as
        /// the header; MouseMove starts a drag only when it is 0 or more.
        /// </summary>
        private int sourceRowIndex = -1;

        public MainForm()
        {
            InitializeComponent();
            // Starts the window topmost; after that, chkTopMost_CheckedChanged keeps TopMost in
            // step with the box.
            this.chkTopMost.Checked = true;
            this.TopMost = true;
            this.toolStripStatusLabel.Text = "準備完了";
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Load must create the manager before any grid event handler or FormClosing uses it.
            favoritesManager = new FavoritesManager(this.dgvFavorites);
            favoritesManager.Initialize();

            blindService = new BlindCommandService(this, this.toolStripStatusLabel);

            // ドロップダウン初期化
            cmbMatchMode.Items.Clear();
            cmbMatchMode.Items.Add("前方一致");
            cmbMatchMode.Items.Add("部分一致");
            cmbMatchMode.Items.Add("後方一致");
            cmbMatchMode.Items.Add("完全一致");
            cmbMatchMode.Items.Add("正規表現");

            cmbSearchTarget.Items.Clear();
            cmbSearchTarget.Items.Add("パーツ名");
            cmbSearchTarget.Items.Add("コメント");

            // SelectedItem is matched by string equality, so these defaults must equal an added
            // item exactly.
            cmbMatchMode.SelectedItem = "部分一致";
            cmbSearchTarget.SelectedItem = "パーツ名";

            // アセンブリ情報からバージョンを取得して表示
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // 画面右下のラベルにバージョンを表示
            lblVersion.Text = $"Ver {ver.Major}.{ver.Minor}.{ver.Build}";
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null-conditional call skips saving when Load never created the manager.
            favoritesManager?.Save();
        }

        private void chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkTopMost.Checked;
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool blindMatched = rbBlindMatched.Checked;
            string keyword = txtSearchWord.Text.Trim();

            // With nothing selected, the mode string is empty, all five flags stay false, and
            // GetMatchFunction receives false for every mode.
            string modeString = cmbMatchMode.SelectedItem?.ToString() ?? "";
            bool isFront = (modeString == "前方一致");
            bool isPart = (modeString == "部分一致");
            bool isBack = (modeString == "後方一致");
            bool isExact = (modeString == "完全一致");
            bool isRegex = (modeString == "正規表現");

            Func<string, string, bool> matchFunc = blindService.GetMatchFunction(isFront, isPart, isBack, isRegex);
            // Falls back to the part-name item when no target is selected.
            string searchTarget = cmbSearchTarget.SelectedItem?.ToString() ?? "パーツ名";

            SetProcessingState(true);
            cts = new CancellationTokenSource();

            // The callback uses Invoke so the processing state is reset on the UI thread, even
            // when the service completes on another thread.
            blindService.ExecuteBlindParts(keyword, blindMatched, matchFunc, cts, searchTarget, () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (cts != null)
            {
                // Only signals the token; the flag and buttons are reset later by the run's
                // completion callback, not here.
                cts.Cancel();
                toolStripStatusLabel.Text = "処理キャンセル中...";
            }
        }

        private void btnAddFavorite_Click(object sender, EventArgs e)
        {
            string keyword = txtSearchWord.Text.Trim();
            // A whitespace-only keyword trims to empty and is not saved.
            if (string.IsNullOrEmpty(keyword)) return;

            // Stores the mode as a two-character short form, empty when none is selected;
            // dgvFavorites_CellDoubleClick maps these back to the full combo texts.
            string modeShortStr = "";
            if (cmbMatchMode.SelectedItem != null)
            {
                string selectedMode = cmbMatchMode.SelectedItem.ToString();
                if (selectedMode == "前方一致") modeShortStr = "前方";
                else if (selectedMode == "部分一致") modeShortStr = "部分";
                else if (selectedMode == "後方一致") modeShortStr = "後方";
                else if (selectedMode == "完全一致") modeShortStr = "完全";
                else if (selectedMode == "正規表現") modeShortStr = "正規";
            }

            string targetStr = "";
            if (cmbSearchTarget.SelectedItem != null)
                targetStr = cmbSearchTarget.SelectedItem.ToString();

            string typeStr = rbBlindMatched.Checked ? "実施" : "解除";
            favoritesManager.AddFavorite(keyword, modeShortStr, typeStr, targetStr);
        }

        private void dgvFavorites_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (e.RowIndex < 0) return;

            // Cell indexes 1 to 4 follow the designer column order keyword, mode, blind type,
            // target; column 0 holds the number.
            string keyword = dgvFavorites.Rows[e.RowIndex].Cells[1].Value.ToString();
            string modeStr = dgvFavorites.Rows[e.RowIndex].Cells[2].Value.ToString();
            string actionStr = dgvFavorites.Rows[e.RowIndex].Cells[3].Value.ToString();
            string targetStr = dgvFavorites.Rows[e.RowIndex].Cells[4].Value.ToString();

            // Example: a row saved with 後方 selects 後方一致. An unrecognised value clears the
            // selection, which btnExecute_Click then reads as an empty mode.
            if (modeStr == "前方") cmbMatchMode.SelectedItem = "前方一致";
            else if (modeStr == "部分") cmbMatchMode.SelectedItem = "部分一致";
            else if (modeStr == "後方") cmbMatchMode.SelectedItem = "後方一致";
            else if (modeStr == "完全") cmbMatchMode.SelectedItem = "完全一致";
            else if (modeStr == "正規") cmbMatchMode.SelectedItem = "正規表現";
            else cmbMatchMode.SelectedItem = null;

            // For 実施 or 解除, exactly one of the two radio buttons ends up checked.
            rbBlindMatched.Checked = (actionStr == "実施");
            rbBlindNonMatched.Checked = (actionStr == "解除");
            txtSearchWord.Text = keyword;
            cmbSearchTarget.SelectedItem = targetStr;

            // Runs the normal execute handler with the restored settings, so the same busy check
            // and completion callback apply.
            btnExecute.PerformClick();
        }

        private void dgvFavorites_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragStartPoint = e.Location;
                DataGridView.HitTestInfo hit = dgvFavorites.HitTest(e.X, e.Y);
                sourceRowIndex = hit.RowIndex;
            }
        }

        private void dgvFavorites_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sourceRowIndex >= 0)
            {
                // A drag starts only after the pointer moves more than 5 pixels on either axis
                // from the press point. For example, a press at (10, 10) and a move to (16, 10)
                // gives 6 and begins the drag.
                if (Math.Abs(e.X - dragStartPoint.X) > 5 || Math.Abs(e.Y - dragStartPoint.Y) > 5)
                {
                    // The drag data is the source row itself; DragDrop reads the index from
                    // sourceRowIndex rather than from this data.
                    dgvFavorites.DoDragDrop(dgvFavorites.Rows[sourceRowIndex], DragDropEffects.Move);
                }
            }
        }

        private void dgvFavorites_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void dgvFavorites_DragDrop(object sender, DragEventArgs e)
        {
            // Passes the row index recorded at MouseDown along with the raw drop event.
            favoritesManager.HandleDragDrop(e, sourceRowIndex);
        }

        private void dgvFavorites_MouseClick(object sender, MouseEventArgs e)
        {
            // The manager receives every click on the grid, not only right clicks, and reads the
            // button from the event.
            favoritesManager.HandleRightClick(e);
        }

        private void btnBlindSelected_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The command text and label go to the service unchanged. No new cancellation source
            // is created, so Cancel here acts on any source left by an earlier run.
            SetProcessingState(true);
            blindService.ExecuteSimpleBlindCommand(";BLDINV", "指定ブラインド化", () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        private void btnUnblindSelected_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetProcessingState(true);
            blindService.ExecuteSimpleBlindCommand(";BLDVIS", "指定ブラインド解除", () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        private void btnBlindOutside_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetProcessingState(true);
            blindService.ExecuteSimpleBlindCommand(";BLDOIV", "指定外ブラインド化", () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        private void btnUnblindAll_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetProcessingState(true);
            blindService.ExecuteSimpleBlindCommand(";BLDAVS @GO", "ブラインド化全解除", () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        private void btnBlindAllExecute_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                MessageBox.Show("現在処理中です。完了または中断をお待ちください。", "実行中", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetProcessingState(true);
            // Unlike the simple commands, this run gets a fresh cancellation source, so Cancel can
            // signal it.
            cts = new CancellationTokenSource();

            blindService.ExecuteBlindAll(cts, () =>
            {
                this.Invoke(new Action(() => SetProcessingState(false)));
            });
        }

        /// <summary>
        /// Enables Cancel only during a run and disables execute and the grid; the other command
        /// buttons stay enabled and rely on the isProcessing check.
        /// </summary>
        private void SetProcessingState(bool processing)
        {
            isProcessing = processing;
            btnExecute.Enabled = !processing;
            dgvFavorites.Enabled = !processing;
            btnCancel.Enabled = processing;
        }
    }
}
