/*
 * Base for model classes; its State always reads null and ignores writes unless overridden.
 */
namespace JALNENIA.DMN
{
    public class DMNBase : IdentifiedBase, IIdentifiedBase, IModel
    {

        #region IModel 成员

        public virtual string  State
        {
            get { return null; }
            set { }
        }

        #endregion
    }
}
