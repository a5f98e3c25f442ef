/*
 * Hosts a rights editor control in an edit form and saves its data through the common service. The
 * constructors register the control in EditList and subscribe the base form's handlers to its
 * action and audit-state events. DoSave then chooses between add and update from the control's
 * current action.
 */
using System;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using AldaRia;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 权限信息编辑类
    /// </summary>
    public partial class FormEditRights : FormEditExBase
    {
        /// <summary>
        /// 权限信息编辑类
        /// </summary>
        public FormEditRights()
        {
            InitializeComponent();

            EditList.Add(uCEditRights1);

            uCEditRights1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditRights1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }

        /// <summary>
        /// 权限信息编辑类
        /// </summary>
        /// <param name="id"></param>
        public FormEditRights(string id)
            : this()
        {
            // Runs after this(), so the editor is already in EditList and wired to its events
            // before its key is set.
            this.FirstEdit.PK = id;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="dmn"></param>
        /// <returns></returns>
        protected override int DoSave(IDMNBase dmn)
        {
            int result = 0;
            // Any action other than Add is saved as an update.
            if (FirstEdit.Action == LZDataAction.Add)
            {
                result = SRV.CommonSrv.AddEntity(dmn, "");
            }
            else
            {
                result = SRV.CommonSrv.UpdateEntity(dmn, "");
            }

            // The service's integer result is passed back unchanged.
            return result;
        }
    }
}
