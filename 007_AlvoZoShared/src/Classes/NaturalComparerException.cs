/*
 * Exception type that only passes a message string to the base Exception.
 */
using System;

namespace AlvoZo.Shared.Classes
{
    public class NaturalComparerException : Exception
    {
        public NaturalComparerException(string msg) : base(msg) { }
    }
}
