/*
 * Sets up a field-note search form: the constructor builds the designer controls, registers the
 * embedded search control with the base form, forwards its result-change event and supplies the
 * view command.
 */
using System.Windows.Forms;
using Base;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    public partial class FormFindFieldNote : FormFindBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormFindFieldNote()
        {
            //此调用是必需的
            InitializeComponent();
            #region 使用查询、编辑需在此绑定
            // InitializeComponent must run before this block, because ucFindFieldNote1 is created
            // there.
            UCFind = this.ucFindFieldNote1;
            //查询内容变动事件
            this.ucFindFieldNote1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            ViewCommand = new FieldNoteViewCommand();
            #endregion
        }

    }
}
