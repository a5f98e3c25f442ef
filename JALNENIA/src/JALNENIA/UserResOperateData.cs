/*
 * Holds two unsigned operation values side by side, one for a user and one for a resource.
 */
namespace JALNENIA
{
    public struct UserResOperateData
    {
        public uint UserOperate;
        public uint ResOperate;
    }
}
