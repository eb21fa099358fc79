/*
 * Declares cloneable style data that can copy another instance and reset itself.
 */
using System;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public interface IStyleData:ICloneable
    {
        void CopyFrom(IStyleData data);
        void Reset();
    }
}
