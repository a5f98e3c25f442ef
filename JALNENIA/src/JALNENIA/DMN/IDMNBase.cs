/*
 * Marker and capability interfaces for entities. IDMNBase is what edit controls bind and return,
 * and IModel adds audit state, a loaded flag and ToArray. IDMNNamedBase adds code, name and
 * comment on top of the creator and modifier fields.
 */
using System;
using System.Collections.Generic;
using JALNENIA;

namespace JALNENIA.DMN
{
    /// <summary>
    /// 编辑控件绑定与取回的实体
    /// </summary>
    public interface IDMNBase : IIdentifiedBase
    {
    }

    /// <summary>
    /// 有审核状态的实体
    /// </summary>
    public interface IDMNAudit
    {
        string State { get; set; }
    }

    /// <summary>
    /// 实体模型：状态、是否已加载、保存时展开的对象列表
    /// </summary>
    public interface IModel : IDMNBase, IDMNAudit
    {
        bool HasLoaded { get; set; }
        List<IIdentifiedBase> ToArray();
    }

    /// <summary>
    /// 记录创建、修改人和时间的实体
    /// </summary>
    public interface IDMNUserBase : IDMNOperate, IDMNBase
    {
    }

    /// <summary>
    /// 有编码、名称、说明的实体
    /// </summary>
    public interface IDMNNamedBase : IDMNUserBase
    {
        string Code { get; set; }
        string Name { get; set; }
        string Comment { get; set; }
    }
}
