using System.Windows.Forms;

namespace MelbeNor.beans
{
    /// <summary>
    ///  class like a bean, for grouping the various of Mst dgv
    /// </summary>
    public class MstViewDgv
    {

        //nameref mst dgv
        private DataGridView _nameRefMst;

        //fs code mst dgv
        private DataGridView _fsCodeMst;

        //std item mst dgv
        private DataGridView _stdItemMst;

        //bas item mst dgv
        private DataGridView _basItemMst;

        //account mst dgv
        private DataGridView _accountMst;

        //tilte mst dgv
        private string _nameRefTitle = "コード名称対応表マスタ";
        /// <summary>
        /// Each title pairs with the grid field of the same name, and GetGridViewTitle relies on
        /// that pairing.
        /// </summary>
        private string _fsCodeTitle = "決算書分類マスタ";
        private string _stdItemTitle = "標準科目マスタ";
        private string _basItemTitle = "基礎分析科目マスタ";
        private string _accountTitle = "勘定科目マスタ";

        #region public method

        /// <summary>
        /// Using for getting the various of the DatagridView Title
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public string GetGridViewTitle(DataGridView dgv)
        {
            string title = "";
            // Grids are matched by reference, not by content. A grid that was never assigned to
            // one of these properties gets an empty title. Passing null matches the first property
            // that is still unset.
            if (dgv == _nameRefMst)
            {
                title = _nameRefTitle;
            }
            else if(dgv == _fsCodeMst)
            {
                title = _fsCodeTitle;
            }
            else if(dgv == _stdItemMst)
            {
                title = _stdItemTitle;
            }
            else if (dgv == _basItemMst)
            {
                title = _basItemTitle;
            }
            else if (dgv == _accountMst)
            {
                title = _accountTitle;
            }

            return title;
        }
        #endregion

        #region accessor


        /// <summary>
        /// Get or set the TnameRef Mst DataGridView
        /// </summary>
        public DataGridView NameRefMst
        {
            get { return _nameRefMst; }

            set { _nameRefMst = value; }
        }


        /// <summary>
        /// Get or set the FsCode  Mst DataGridView
        /// </summary>
        public DataGridView FsCodeMst
        {
            get { return _fsCodeMst; }

            set { _fsCodeMst = value; }
        }

        /// <summary>
        /// Get or set the StdItem  Mst DataGridView
        /// </summary>
        public DataGridView StdItemMst
        {
            get { return _stdItemMst; }

            set { _stdItemMst = value; }
        }


        /// <summary>
        /// Get or set the BasItem  Mst DataGridView
        /// </summary>
        public DataGridView BasItemMst
        {
            get { return _basItemMst; }

            set { _basItemMst = value; }
        }


        /// <summary>
        /// Get or set the Account  Mst DataGridView
        /// </summary>
        public DataGridView AccountMst
        {
            get { return _accountMst; }

            set { _accountMst = value; }
        }


        #endregion
    }
}
