/*
 * Edits a resource record in a Windows form. The constructor registers the resource editing
 * control and hooks its data-action and audit-state events, and the id overload then sets the
 * record key. Both save paths pass the control's model and the current user id to
 * CommonSrv.GetLoginInfo, then to SRVResources.Save.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
namespace JALNENIA.Forms
{
    /// <summary>
    /// 编辑资源信息窗体
    /// </summary>
    public partial class FormEditResources : FormEditExBase
    {
        public FormEditResources()
        {
            InitializeComponent();
            //主要编辑对象需在此设定
            EditList.Add(this.uCEditResources1);
            //处理编辑事件
            this.uCEditResources1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            this.uCEditResources1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }

        public FormEditResources(string id)
            : this()
        {
            // This runs only after the parameterless constructor has finished, so the control and
            // its handlers already exist when the key is assigned.
            FirstEdit.PK = id;
        }


        /// <summary>
        /// 新增时的保存
        /// </summary>
        /// <returns>0表示成功</returns>
        protected override int AddSave()
        {
            List<string> userIdList = new List<string>();
            List<IIdentifiedBase> t = this.uCEditResources1.Model.ToArray();
            // The model goes to GetLoginInfo as a list of identified items before the save.
            SRV.CommonSrv.GetLoginInfo(t, this.RightInfo.UserId);

            return SRVResources.Save(this.uCEditResources1.Model);
        }
        /// <summary>
        /// 编辑时的修改保存
        /// </summary>
        /// <returns>0表示成功</returns>
        protected override int EditSave()
        {
            List<string> userIdList = new List<string>();
            List<IIdentifiedBase> t =  this.uCEditResources1.Model.ToArray();
            SRV.CommonSrv.GetLoginInfo(t, this.RightInfo.UserId);

            // EditSave follows the same path as AddSave, and SRVResources.Save's result is
            // returned unchanged, where 0 means success.
            return SRVResources.Save(this.uCEditResources1.Model);
        }
    }
}
