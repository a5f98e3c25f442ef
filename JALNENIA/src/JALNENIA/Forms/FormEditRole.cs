/*
 * A role edit form built around a single UCEditRole page. Both constructors register that page in
 * EditList and hook its ActionChanged event; the overload also binds a primary key. DoSave writes
 * the page's first object on its own. It writes the remaining objects only after that succeeds, in
 * one call together with a delete of the role's role_right rows.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using AldaRia.Dal;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    public partial class FormEditRole : FormEditExBase
    {
        public FormEditRole()
        {
            InitializeComponent();
            //默认第一个关联编辑页
            this.EditList.Add(uCEditRole1);
            uCEditRole1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
        }
        /// <summary>
        /// This overload registers the edit page and the ActionChanged handler just as the
        /// parameterless constructor does, then binds the key.
        /// </summary>
        public FormEditRole(string id)
        {
            InitializeComponent();
            //默认第一个关联编辑页
            this.EditList.Add(uCEditRole1);
            uCEditRole1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            //主键数据绑定
            uCEditRole1.PK = id;
        }

        protected override bool DoSave()
        {
            bool result = false;
            List<DMN.IDMNBase> l = this.uCEditRole1.GetList();

            // r carries the affected count from the first save into the second; whatever the last
            // call returned decides the result.
            int r = 0;
            try
            {
                List<string> sql = new List<string>();
                // Quotes are doubled so the PK can sit inside the literal, and a null PK becomes
                // an empty string; this statement is handed to the second SaveOrUpdate call.
                sql.Add(string.Format("delete from role_right where role_id = '{0}' ", (this.uCEditRole1.PK ?? "").Replace("'", "''")));
                // GetList must return at least one item, or l[0] throws and the catch reports it;
                // only a positive count here lets the remaining items be saved.
                r = CommonSrv.SaveOrUpdate(l[0]);
                if (r > 0)
                {
                    l.RemoveAt(0);
                    r = CommonSrv.SaveOrUpdate(l, sql, "|Id|");
                }
                result = r > 0;
                if (result)
                {
                    // On success the page is marked as holding data and the dialog returns OK.
                    FirstEdit.HasData = true;
                    this.DialogResult = DialogResult.OK;
                    Message = "保存数据成功！";
                }
                else
                    Message = "保存失败！";
            }
            catch (Exception ex)
            {
                // Exceptions become the message text and leave result false.
                Message = "保存错误：" + ex.ToString();
            }
            return result;
        }
    }
}
