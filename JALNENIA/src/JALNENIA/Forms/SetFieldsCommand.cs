/*
 * Three menu commands, each acting only when its Owner is an IFormFind and returning silently
 * otherwise. Each keeps one static dialog that is reused across runs and rebuilt once disposed.
 * SetFieldsCommand lets the user choose which grid columns are shown, matching them by header
 * text. SetFieldsSaveCommand chooses the panel's query fields and, if asked, stores them through
 * SRVFindFields and reloads its cache. FindFieldsViewCommand opens the stored field set of the
 * owner's CommandId in view mode.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;
using Base;
using JALNENIA;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;


namespace JALNENIA.Forms
{
	/// <summary>
	/// 设置查询字段
	/// </summary>
	public class SetFieldsCommand : ICSharpCode.Core.AbstractMenuCommand
	{
        /// <summary>
        /// 查询字段面板
        /// </summary>
        protected static FormFieldSel m_instance;

        /// <summary>
        /// 执行查询字段选择
        /// </summary>
        public override void Run()
        {
            IFormFind ifind = Owner as IFormFind;
            if (ifind == null) return;
            // The instance is static, so every owner form shares it, and it is reconfigured on
            // each run.
            if (m_instance == null || m_instance.IsDisposed)
                m_instance = new FormFieldSel();
            m_instance.FindName = ifind.FindName;
            m_instance.DisplayMember = "Name";
            m_instance.ValueMember = "Name";
            m_instance.UpdateData();
            // Builds a pipe-delimited list of visible headers. For example, visible headers A and
            // B give "A|B|", which becomes "|A|B|" at 364.
            string fk = "";
            foreach (var headtext in ifind.GridView.Columns)
            {
                var headcol = (DataGridViewColumn)headtext;
                if (headcol.Visible)
                {
                    fk += headcol.HeaderText + "|";
                }
            }
            if (fk != "")
                m_instance.FK = "|" + fk;
            // Passes the panel's current FindFields, which can be "*".
            m_instance.UpdateNotSelectedColumns(ifind.UCFind.FindFields);
            if (m_instance.ShowDialog() == DialogResult.OK)
            {
                string str = m_instance.SelectedText("Name");
                foreach (var headtext in ifind.GridView.Columns)
                {
                    var headcol = (DataGridViewColumn)headtext;
                    // Every column's visibility is reset: a column is shown only if "|header|"
                    // occurs in the selection. The surrounding pipes keep header "A" from matching
                    // inside "AB".
                    headcol.Visible = str.IndexOf("|" + headcol.HeaderText + "|") > -1;
                }
            }
        }
	}

    /// <summary>
    /// 设置查询字段并记忆
    /// </summary>
    public class SetFieldsSaveCommand : ICSharpCode.Core.AbstractMenuCommand
    {
        /// <summary>
        /// 查询字段面板
        /// </summary>
        protected static FormFindFieldsSets m_instance;

        /// <summary>
        /// 执行可选查询字段选择
        /// </summary>
        public override void Run()
        {
            IFormFind ifind = Owner as IFormFind;
            if (ifind == null) return;
            if (m_instance == null || m_instance.IsDisposed)
                m_instance = new FormFindFieldsSets();
            m_instance.FindName = ifind.FindName;
            m_instance.DisplayMember = "Name";
            m_instance.ValueMember = "Code";
            // Loaded before the dialog opens, so saving updates the existing record for this
            // CommandId when there is one.
            DMNFindFields model = SRVFindFields.Load(ifind.CommandId);
            string fk = ifind.UCFind.FindFields;
            if (fk != "")
                m_instance.FK = fk;
            m_instance.UpdateData();
            if (m_instance.ShowDialog() == DialogResult.OK)
            {
                string str = m_instance.SelectedText("Code");
                // An empty selection becomes "*", the same value the find panels use as their
                // default FindFields.
                if (str == "") str = "*";
                ifind.UCFind.FindFields = str;
                if (m_instance.IsSave)
                {
                    if (model == null)
                    {
                        // A new record takes CommandId as its Id, so a later Load by CommandId
                        // finds it.
                        model = new DMNFindFields();
                        model.Id = ifind.CommandId;
                    }
                    model.CommandId = ifind.CommandId;
                    model.TableName = ifind.FindName;
                    model.Fields = str;
                    // Any count above zero is treated as success.
                    if (SRVFindFields.SaveOrUpdate(model) > 0)
                    {
                        // 重新读入缓存，再打开的列表取到刚保存的字段
                        SRVFindFields.InitData(true);
                        UCGUIHelper.MessageToUser("保存成功！");
                    }
                    else
                    {
                        UCGUIHelper.MessageToUser("保存失败！");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 预览可选查询字段
    /// </summary>
    public class FindFieldsViewCommand : ICSharpCode.Core.AbstractMenuCommand
    {
        /// <summary>
        /// 查询字段面板
        /// </summary>
        protected static FormEditFindFields m_instance;

        /// <summary>
        /// 执行可选查询字段选择
        /// </summary>
        public override void Run()
        {
            IFormFind ifind = Owner as IFormFind;
            if (ifind == null) return;
            if (m_instance == null || m_instance.IsDisposed)
            {
                m_instance = new FormEditFindFields();
            }
            // Mode and module are set before LoadDataPK loads the record for the owner's
            // CommandId.
            m_instance.WorkMode = AppWorkMode.View;
            m_instance.CurrentModule = ifind.CurrentModule;
            m_instance.LoadDataPK(ifind.CommandId, "view");
            m_instance.ShowDoc();
        }
    }
}
