using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using AldaRia;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 权限信息编辑类
    /// </summary>
    public partial class FormEditGroup : FormEditExBase
    {
        /// <summary>
        /// 权限信息编辑类
        /// </summary>
        public FormEditGroup()
        {
            InitializeComponent();

            // Registering the editor in EditList lets the base form include it in its load and
            // save handling.
            EditList.Add(uCEditGroup1);

            uCEditGroup1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
        }

        /// <summary>
        /// 权限信息编辑类
        /// </summary>
        /// <param name="id"></param>
        public FormEditGroup(string id)
        {
            InitializeComponent();

            // Like the parameterless constructor, this overload registers the editor in EditList
            // and hooks ActionChanged.
            EditList.Add(uCEditGroup1);

            uCEditGroup1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);

            this.uCEditGroup1.PK = id;
        }

    }
}
