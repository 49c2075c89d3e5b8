/*
 * Exception type with the three usual constructors: empty, message only, and message with inner
 * exception.
 */
using System;

namespace AlvoZo.PANOProcess.Pointcloud.Potree
{
  public class PotreeConverterException : Exception
  {
    public PotreeConverterException() { }
    public PotreeConverterException(string message) : base(message) { }
    public PotreeConverterException(string message, Exception innerException) : base(message, innerException) { }
  }
}
