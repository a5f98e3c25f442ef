/*
 * Describes one permission point: the module code and name plus the operation code and name. All
 * four are fixed in the constructor and exposed only through getters. BaseRightInfo passes the
 * same four values through and adds nothing.
 */
namespace Base
{
    /// <summary>
    /// 功能模块说明：模块编码、名称及操作
    /// </summary>
    public class RightInfo
    {
        private string _moduleCode;
        private string _moduleName;
        private string _opCode;
        private string _opName;

        public RightInfo(string moduleCode, string moduleName, string opCode, string opName)
        {
            _moduleCode = moduleCode;
            _moduleName = moduleName;
            _opCode = opCode;
            _opName = opName;
        }

        public string ModuleCode
        {
            get { return _moduleCode; }
        }

        public string ModuleName
        {
            get { return _moduleName; }
        }

        public string OpCode
        {
            get { return _opCode; }
        }

        public string OpName
        {
            get { return _opName; }
        }
    }

    /// <summary>
    /// The commands build their static permission objects from this type, and it is accepted
    /// wherever a RightInfo is expected.
    /// </summary>
    public class BaseRightInfo : RightInfo
    {
        public BaseRightInfo(string moduleCode, string moduleName, string opCode, string opName)
            : base(moduleCode, moduleName, opCode, opName)
        {
        }
    }
}
