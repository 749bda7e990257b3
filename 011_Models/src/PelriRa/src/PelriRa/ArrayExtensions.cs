/*
 * Adds an IsNullOrEmpty extension that treats null and zero-length arrays alike.
 */
using System;

namespace PelriRa
{
    public static class ArrayExtensions
    { 

        public static bool IsNullOrEmpty(this Array array)
        {
            return (array == null || array.Length == 0);
        }


    }
}
