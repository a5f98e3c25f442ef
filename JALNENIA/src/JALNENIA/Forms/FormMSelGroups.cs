/*
 * Multi-select form for groups: it places the group search control in the find panel, lists
 * results by Name with Id as the value, and passes the control's found-changed event to the base
 * form's handler.
 */
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 分组选择。
    /// </summary>
    public partial class FormMSelGroups : FormSelectMulti
    {
        public FormMSelGroups()
            : base()
        {
            InitializeComponent();
            DisplayMember = "Name";
            ValueMember = "Id";

            ucFindGroups1.BTNExcelVisible = false;
            ucFindGroups1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            UCFind = ucFindGroups1;
        }
        public FormMSelGroups(string currentSelected)
            : this()
        {
            // Runs after the parameterless constructor through this(), so the search control is
            // already wired when the earlier selection is stored.
            currentSelectList = currentSelected;
        }
    }
}
