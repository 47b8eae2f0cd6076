/*
 * Keeps a favorites DataGridView in sync with a UTF-8 text file in the user's application data
 * folder. Initialize must run first: it creates the folder and loads the saved rows. After that,
 * each add, move or delete renumbers the first column and rewrites the whole file. Each row is
 * stored as five comma-separated fields, followed by a trailing "#version=" line that loading
 * skips.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace BlindPartsTool
{
    /// <summary>
    /// お気に入りリストに関する管理クラス
    /// </summary>
    public class FavoritesManager
    {
        private readonly DataGridView dgvFavorites;
        /// <summary>
        /// This path is fixed when the object is constructed. Initialize creates its folder, and
        /// every later save depends on that.
        /// </summary>
        private readonly string iniPath;

        public FavoritesManager(DataGridView dgvFavorites)
        {
            this.dgvFavorites = dgvFavorites;
            this.iniPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BlindPartsTool",
                "favorites.ini");
        }

        public void Initialize()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(iniPath));
            LoadFavoritesFromIni();
        }

        public void Save()
        {
            SaveFavoritesToIni();
        }

        public void AddFavorite(string keyword, string mode, string type, string target)
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return;
            }

            // The number given here is temporary, because RenumberRows immediately reassigns every
            // row its position plus one.
            int nextIndex = dgvFavorites.Rows.Count + 1;
            dgvFavorites.Rows.Add(new object[] { nextIndex, keyword, mode, type, target });
            RenumberRows();
            SaveFavoritesToIni();
        }

        /// <summary>
        /// 行入れ替え処理（ドラッグ＆ドロップ）
        /// </summary>
        public void HandleDragDrop(DragEventArgs e, int sourceRowIndex)
        {
            // The drop position arrives in screen coordinates and must be converted to grid
            // coordinates before hit-testing. A drop below the last row gives -1 and is ignored.
            Point clientPoint = dgvFavorites.PointToClient(new Point(e.X, e.Y));
            int targetIndex = dgvFavorites.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (targetIndex < 0 || sourceRowIndex == targetIndex)
            {
                return;
            }

            // The row comes from the drag data. This assumes it is the same row that sits at
            // sourceRowIndex, which is removed next.
            var draggedRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
            // The row is removed before it is inserted, so later indexes shift. With rows A–E,
            // dragging B (1) onto D (3) gives A,C,D,B,E, and dragging D (3) onto B (1) gives
            // A,D,B,C,E.
            dgvFavorites.Rows.RemoveAt(sourceRowIndex);
            dgvFavorites.Rows.Insert(targetIndex, draggedRow);
            RenumberRows();
            SaveFavoritesToIni();
        }

        /// <summary>
        /// お気に入り行で右クリックメニュー表示（削除など）
        /// </summary>
        public void HandleRightClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var hit = dgvFavorites.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0)
            {
                return;
            }

            // 行を選択してからメニュー表示
            dgvFavorites.ClearSelection();
            dgvFavorites.Rows[hit.RowIndex].Selected = true;

            // A new menu is built on each right-click. The delete handler captures the row index
            // that was hit when the menu opened.
            ContextMenu cm = new ContextMenu();
            cm.MenuItems.Add("削除", (s, ev) =>
            {
                dgvFavorites.Rows.RemoveAt(hit.RowIndex);
                RenumberRows();
                SaveFavoritesToIni();
            });
            cm.Show(dgvFavorites, new Point(e.X, e.Y));
        }

        #region private methods

        /// <summary>
        /// INI形式の文字列リストを保存。
        /// </summary>
        private void SaveFavoritesToIni()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // 現在のアプリバージョンを取得
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // お気に入りリストに登録されているデータを1行ずつ処理する
                foreach (DataGridViewRow row in dgvFavorites.Rows)
                {
                    // The placeholder new row is skipped. Null cells are written as empty fields,
                    // and the keyword is written without escaping any commas it contains.
                    if (!row.IsNewRow)
                    {
                        string order = row.Cells[0].Value?.ToString() ?? "";
                        string keyword = row.Cells[1].Value?.ToString() ?? "";
                        string mode = row.Cells[2].Value?.ToString() ?? "";
                        string type = row.Cells[3].Value?.ToString() ?? "";
                        string target = row.Cells[4].Value?.ToString() ?? "";

                        // カンマ区切りの形。
                        sb.AppendLine($"{order},{keyword},{mode},{type},{target}");
                    }
                }

                // バージョンの記述を追加
                sb.AppendLine($"#version={version}");

                // 指定された位置に、ファイルを保存
                File.WriteAllText(iniPath, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"お気に入り保存時にエラーが発生しました: {ex.Message}");
            }
        }

        /// <summary>
        /// アプリ起動時にINI形式のお気に入りリストを読み込む
        /// </summary>
        private void LoadFavoritesFromIni()
        {
            try
            {
                // If the file is missing, the grid is left as it is rather than cleared.
                if (!File.Exists(iniPath))
                {
                    return;
                }

                // An existing file replaces every current row. A read error after this point
                // leaves the grid partly filled.
                dgvFavorites.Rows.Clear();

                // 保存された内容を1行ずつ読み込む
                string[] lines = File.ReadAllLines(iniPath, Encoding.UTF8);

                foreach (var line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#version="))
                    {
                        continue;
                    }

                    // カンマ区切りの形を分ける
                    string[] parts = line.Split(new[] { ',' });
                    // Only the keyword can hold a comma, so the fields after it are counted from
                    // the end of the line.
                    int extra = Math.Max(0, parts.Length - 5);
                    // extra counts the commas beyond the expected four, and all of them are given
                    // to the keyword. For example, "3,foo,bar,M,T,C" splits into 6 parts, so extra
                    // is 1, the keyword is "foo,bar", and mode, type and target are M, T and C.
                    string order = parts.Length > 0 ? parts[0] : "";
                    string keyword = parts.Length > 1 ? string.Join(",", parts, 1, 1 + extra) : "";
                    string mode = parts.Length > 2 ? parts[2 + extra] : "";
                    string type = parts.Length > 3 ? parts[3 + extra] : "";
                    // Older lines with fewer than five fields default the search target to パーツ名.
                    // The order field is taken from the file as text, not renumbered.
                    string target = parts.Length > 4 ? parts[4 + extra] : "パーツ名";

                    // 1行分のデータを表に追加
                    int rowIndex = dgvFavorites.Rows.Add(new object[] { order, keyword, mode, type, target });
                    // The row's Tag holds the keyword as it was read from the file.
                    dgvFavorites.Rows[rowIndex].Tag = keyword;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"お気に入り読み込み時にエラーが発生しました: {ex.Message}");
            }
        }

        // 共通の行番号再採番処理
        private void RenumberRows()
        {
            for (int i = 0; i < dgvFavorites.Rows.Count; i++)
            {
                // Numbering is 1-based and follows the current grid order.
                dgvFavorites.Rows[i].Cells[0].Value = i + 1;
            }
        }
        #endregion
    }
}
