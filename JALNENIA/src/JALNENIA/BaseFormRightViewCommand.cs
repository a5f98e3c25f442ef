/*
 * Base for commands that open an edit form to show one record. DoRun goes ahead only when
 * DoRunInit succeeds. Before the update step, the form loads the record named by dataId in view
 * mode.
 */
using System;
using Base;
using ICSharpCode.Core;
using AldaRia.Forms;

namespace JALNENIA
{
    /// <summary>
    /// 从数据模型修改或查询权限命令类的基类
    /// 本类的所有处理模块为以EDIT为基础
    /// </summary>
    public abstract class BaseFormRightViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Passed unchanged to LoadData, so it must hold the record key before the update step
        /// runs.
        /// </summary>
        protected string dataId = "";

        protected IFormEdit docEdit = null;
        protected IFormEdit editOwner = null;

        protected IListBase listOwner = null;


        protected override void DoRun()
        {
            if (DoRunInit())
            {
                base.DoRun();
            }
        }

        protected override Boolean DoRunInit()
        {
            Boolean r = base.DoRunInit();
            if (r)
            {
                docEdit = docInstance as IFormEdit;

                listOwner = Owner as IListBase;

                editOwner = Owner as IFormEdit;
                // Init fails unless the document instance implements IFormEdit; listOwner and
                // editOwner are not checked and may stay null.
                if (docEdit == null)
                {
                    r = false;
                }
                else
                {
                    r = true;
                }
            }
            return r;
        }

        /// <summary>
        /// Returns true for a non-null owner; a null owner shows an error and returns false.
        /// </summary>
        protected Boolean CheckOwner(Object owner)
        {
            Boolean r = (owner == null);
            if (r==true)
            {
                MessageService.ShowError("命令所有者数据错误！");
            }
            return !r;
        }

        protected override void DoBeforeUpdate()
        {
            base.DoBeforeUpdate();
            // Runs after the base pre-update work, so the form holds the record before the update.
            DoLoadData();
        }
        /// <summary>
        /// 处理数据装载
        /// </summary>
        protected virtual void DoLoadData()
        {
            docEdit.LoadData(dataId, "view",true);
        }

        protected override void DoAfterUpdate()
        {
            base.DoAfterUpdate();
        }
    }
}
