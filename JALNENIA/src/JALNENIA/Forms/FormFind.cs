/*
 * Commands that open the data dictionary search form with different filters. All four commands
 * share one static FormFindDictionary, which is created again only after it has been disposed. On
 * each access the base Instance getter resets the form's title, view command, menu path, search
 * name and filter list. Each subclass calls that getter first and then adds its own filter or
 * title, so the command run last decides how the shared form looks.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;
using JALNENIA.Forms;
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 数据字典全部 模块
    /// </summary>
    public class DictionaryAllCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Protected and static, so every subclass reads and replaces the same form; opening one of
        /// these commands reconfigures a window already opened by another.
        /// </summary>
        protected static FormFindDictionary m_instance = null;
        protected override RightInfo RightInfo { get { return rightInfo; } }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_权限操作管理", "查询数据字典", "1", "查看");
    
    
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed) m_instance = new FormFindDictionary();
                m_instance.Title = "数据字典管理";
                // Replaces the view command unless its type is exactly DictionaryViewCommand,
                // which also undoes a view command set earlier by a subclass.
                if (!(m_instance.ViewCommand is DictionaryViewCommand) || m_instance.ViewCommand.GetType() != typeof(DictionaryViewCommand))
                    m_instance.ViewCommand = new DictionaryViewCommand();
                m_instance.GridMenuPath = "/Workbench/MainPopMenu/Dictionary";
                // Cleared here so that filters added by a previously run subclass do not carry
                // over.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "LZ_Dictionary";
                return m_instance;
            }
        }
    }

    /// <summary>
    /// 权限操作模块
    /// </summary>
    public class RightOperateMgrCommand : DictionaryAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindDictionary;
                m_instance.AddWhereList.Clear();
                // Shows only entries whose Parent_Code equals this fixed code.
                m_instance.AddWhereList.Add(new FindEntity("Parent_Code", "TELVEDOR_0000", FindEntityAction.Equal));
                m_instance.Title = "权限操作管理";
                if ((m_instance.ViewCommand as RightOperateViewCommand) == null)
                    m_instance.ViewCommand = new RightOperateViewCommand();
                return m_instance;
            }
        }
    }
    /// <summary>
    /// 等待审核数据字典模块
    /// </summary>
    public class DictionaryWshCommand : DictionaryAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // The base getter has just cleared the filter list, so the state filter added next
                // is the only one.
                m_instance = base.Instance as FormFindDictionary;
                //过滤数据范围
                m_instance.AddWhereList.Add(new FindEntity("State", "0", FindEntityAction.Equal));
                return m_instance;
            }
        }
    }

    /// <summary>
    /// 状态为1的数据字典模块
    /// </summary>
    public class DictionaryYshCommand : DictionaryAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindDictionary;
                //过滤数据范围
                m_instance.AddWhereList.Add(new FindEntity("State", "1", FindEntityAction.Equal));
                return m_instance;
            }
        }
    }
}
