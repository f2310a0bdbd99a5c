/*
 * Four lock levels, numbered 0 to 3 from Green to Warning.
 */
using System;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    public enum LockType
    {
        Green = 0,
        Orange = 1,
        Red = 2,
        Warning = 3
    }
}
