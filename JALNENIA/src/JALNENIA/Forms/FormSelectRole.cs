/*
 * A multi-select role dialog whose grid lists the results that ucFindRole1 finds. GetList shows it
 * modally and returns SelectList on OK, otherwise null. DoOnLinkClick ties it to a UCDataLink: it
 * takes FK from the parent editor's PK, writes the chosen names and ids back to the link, and can
 * then call DoSaveList. DoSaveList rewrites the User_Role rows for FK from the grid's checked
 * rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.Core;
using AldaRia.Forms;
using JALNENIA.SRV;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    public partial class FormSelectRole : FormSelectMulti
    {
        public FormSelectRole()
        {
            InitializeComponent();
            dgResult.ReadOnly = false;
            dgResult.AllowUserToAddRows = false;
            dgResult.VirtualMode = true;
            UCFind = ucFindRole1;
            ucFindRole1.OnFoundChanged += this.DoOnFoundChanged;
            // Role rows are shown by their role_name column.
            DisplayMember = "role_name";
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the controls and handlers exist before
        /// the current selection is stored.
        /// </summary>
        public FormSelectRole(string currentSel)
            : this()
        {
            currentSelectList = currentSel;
        }

        protected override IEnumerable<IDMNBase> GetSelectList(DataRow[] rows)
        {
            // Turns each row into a DMNRole, then casts the list to IDMNBase.
            return CommonSrv.DataRows2DMNList(rows, typeof(DMNRole)).ConvertAll<IDMNBase>(dmn => (IDMNBase)dmn);
        }

        public static List<DMN.IDMNBase> GetList(string currentSel)
        {
            FormSelectRole form = new FormSelectRole(currentSel);
            if (DialogResult.OK == form.ShowDialog())
            {
                return form.SelectList;
            }
            return null;
        }

        /// <summary>
        /// 按钮单击事件，根据集合类型不同编写不同实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DoOnLinkClick(object sender, System.EventArgs e)
        {
            UCDataLink link = sender as UCDataLink;
            // Senders that are not a UCDataLink are ignored.
            if (null == link) return;
            FormSelectRole form = new FormSelectRole(link.Text);
            // FK is assigned only when the link's parent form implements IUCEditBase; otherwise it
            // keeps its default.
            if (link.ParentForm is Base.IUCEditBase)
            {
                Base.IUCEditBase f = link.ParentForm as Base.IUCEditBase;
                form.FK = f.PK;
            }
            if (DialogResult.OK == form.ShowDialog())
            {
                KeyValuePair<string, string> kv = form.GetSelectedText("role_name", "Id");
                // A null Key leaves the link untouched and skips saving.
                if (kv.Key != null)
                {
                    link.Text = kv.Key;
                    link.Tag = kv.Value;
                    // The save happens only when IsSave is set, after the link already shows the
                    // new selection.
                    if (form.IsSave) form.DoSaveList();
                }
            }
        }
        public override bool DoSaveList()
        {
            List<IDMNBase> l = new List<IDMNBase>();
            List<string> sql = new List<string>();
            // Deletes every role of the user in FK; quotes are doubled, and null becomes an empty
            // string.
            sql.Add(string.Format("delete from User_Role where user_id = '{0}' ", (FK ?? "").Replace("'", "''")));
            DataTable dt = dgResult.DataSource as DataTable;
            // A missing or empty table leaves the list empty, but the delete statement is still
            // passed to SaveOrUpdate.
            if (dt!=null && dt.Rows.Count>0)
            {
                // Only rows whose colCheck is true become DMNUser_Role objects pairing FK with the
                // row's Id.
                DataRow[] rows = dt.Select("colCheck = true");
                foreach (DataRow row in rows)
                {
                    DMNUser_Role dmn = new DMNUser_Role();
                    dmn.User_id = FK;
                    dmn.Role_id = row["Id"].ToString();
                    l.Add(dmn);
                }
            }
            bool result = false;
            try
            {
                // Success needs a positive count; failures and exceptions are both reported to the
                // user and return false.
                int r = CommonSrv.SaveOrUpdate(l, sql, "|Id|");
                result = r > 0;
                if (result)
                {
                    MessageService.ShowMessage(string.Format("保存用户角色数据成功。"));
                }
                else
                {
                    MessageService.ShowError("保存用户角色数据失败！");
                }
            }
            catch (System.Exception ex)
            {
                MessageService.ShowError(ex.Message);
            }
            return result;
        }
    }
}
