/*
 * Describes a menu node by its group, main or sub menu, and its name.
 */
using System;

namespace IXVEVO.SCCM.PolicyManagement.View.Menu
{
    public interface INodeMenuItem
    {
        NodeMenuGoupType NodeMenuGroup
        { get; }

        string NodeName
        { get; }
        /// <summary>
        /// 点击后会打开的contentview
        /// </summary>
        Type ContentViewType { get; }
    }
}
