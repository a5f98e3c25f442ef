/*
 * Builds the search conditions for groups. It starts from the base class list and adds one
 * FindEntity for each field among code, name, comment and parent name that holds non-blank text.
 */
namespace JALNENIA.Forms
{
    public partial class UCFindGroups : UCFindBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UCFindGroups"/> class.
        /// </summary>
        public UCFindGroups()
        {
            FindName = "LZ_Groups";
            InitializeComponent();
        }

        /// <summary>
        /// 获取的查询条件。
        /// </summary>
        /// <returns></returns>
        protected override System.Collections.Generic.List<FindEntity> GetData()
        {
            System.Collections.Generic.List<FindEntity> list = base.GetData();
            // A field that is empty or only whitespace adds no condition. A non-blank value is
            // sent untrimmed, so " ab " goes in as " ab ".
            if (ucCode.Text.Trim() != "")
            {
                list.Add(new FindEntity("Code", ucCode.Text));
            }
            if (ucName.Text.Trim() != "")
            {
                list.Add(new FindEntity("Name", ucName.Text));
            }
            if (ucComment.Text.Trim() != "")
            {
                list.Add(new FindEntity("Comment", ucComment.Text));
            }
            if (ucParentName.Text.Trim() != "")
            {
                // This condition uses the key Parent_Name, not a name taken from the control.
                list.Add(new FindEntity("Parent_Name", ucParentName.Text));
            }
            return list;
        }

        public override void InitData()
        {
        }
    }
}
