/*
 * Lets the user pick people from a grid filtered by department and role. OnLoad fills the grid
 * from SRVBLLMessages.GetUser, adds an unticked colCheck column and loads the two filter combos.
 * The search button repeats the same query with the current combo text. SetColumns runs after each
 * rebind to show only the checkbox, name and company columns. The OK button appends the name of
 * each ticked row to Names.
 */
using System;
using System.Data;
using Base.Forms;
using JALNENIA.SRV;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 人员选择窗体
    /// </summary>
    public partial class FormSelect : Base.Forms.FormFieldSel
    {
        private string names;
        public string Names
        {
            get 
            {
                return names;
            }
            set
            {
                names = value;
            }
        }

        public FormSelect()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }
        /// <summary>
        /// 加载时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The query runs before the combos are filled, so it uses their text as it stands at
            // that moment.
            DataTable dt = SRVBLLMessages.GetUser(this.cboDept.Text,this.cboStaff.Text);
            DataColumn col = new DataColumn("colCheck", typeof(bool));
            col.DefaultValue = false;
            dt.Columns.Add(col);
            dgResult.DataSource = dt;

            DataTable dtDept = SRVBLLMessages.GetGroupsName();
            DataRow drDept = dtDept.NewRow();
            // The blank row at index 0 gives an empty choice, and setting SelectedIndex to -1
            // leaves no entry selected at the start.
            dtDept.Rows.InsertAt(drDept, 0);
            cboDept.DataSource = dtDept;
            cboDept.DisplayMember = "name";
            cboDept.SelectedIndex = -1;

            DataTable dtRole = SRVBLLMessages.GetRolesName();
            DataRow drRole = dtRole.NewRow();
            dtRole.Rows.InsertAt(drRole, 0);
            cboStaff.DataSource = dtRole;
            cboStaff.DisplayMember = "name";
            cboStaff.SelectedIndex = -1;

            SetColumns();

        }

        public void SetColumns()
        {
            // Names are compared in lower case, so "CName" matches "cname"; every column not
            // listed is hidden, including any key columns.
            for (int i = 0; i < dgResult.Columns.Count; i++)
            {
                switch (dgResult.Columns[i].Name.ToLower())
                {
                    case "colcheck":
                        dgResult.Columns[i].HeaderText = "选择";
                        dgResult.Columns[i].Width = 50;
                        dgResult.Columns[i].ReadOnly = false;
                        break;
                    case "cname":
                        dgResult.Columns[i].HeaderText = "姓名";
                        dgResult.Columns[i].Width = 220;
                        dgResult.Columns[i].ReadOnly = true;
                        break;
                    case "company":
                        dgResult.Columns[i].HeaderText = "所属单位";
                        dgResult.Columns[i].Width = 220;
                        dgResult.Columns[i].ReadOnly = true;
                        break;
                    default:
                        dgResult.Columns[i].Visible = false;
                        break;
                }

            }
        }
        /// <summary>
        /// 选择个人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgResult.Rows.Count; i++)
            {
                if (dgResult.Rows[i].Cells["colCheck"].Value != null)
                {
                    string check = (dgResult.Rows[i].Cells["colCheck"].Value).ToString();
                    if (check == "True")
                    {
                        // Each ticked name is appended with a trailing comma and Names is never
                        // reset here: ticking "A" and "C" with Names null gives "A,C,", and a
                        // second click appends "A,C," again.
                        Names += (dgResult.Rows[i].Cells["cname"].Value).ToString() + ",";
                    }
                }
            }
        }

        protected override void ChangeSelectState(DataTable dt)
        {
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                // A row is ticked when its ValueMember value, wrapped in pipes, appears in
                // currentSelectList, ignoring case.
                dr["colCheck"] = this.currentSelectList.IndexOf(String.Format("|{0}|", dr[ValueMember]), StringComparison.CurrentCultureIgnoreCase) > -1 ? true : false;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // The table is rebuilt and rebound on every search, so ticks made before the search
            // are lost and SetColumns must run again for the new columns.
            DataTable dt = SRVBLLMessages.GetUser(this.cboDept.Text, this.cboStaff.Text);
            DataColumn col = new DataColumn("colCheck", typeof(bool));
            col.DefaultValue = false;
            dt.Columns.Add(col);
            dgResult.DataSource = dt;
            SetColumns();
        }
    }
}
