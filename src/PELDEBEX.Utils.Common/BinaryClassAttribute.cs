/*
 * Marks classes the CustomBinaryReader binder lets BinaryFormatter create.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public class BinaryClassAttribute : Attribute { }
}
