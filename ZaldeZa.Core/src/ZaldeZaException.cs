/*
 * Defines an exception type that adds no data of its own. Each constructor passes its arguments
 * unchanged to the matching Exception constructor, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace ZaldeZa.Core
{
  public class ZaldeZaException : Exception
  {
    #region Constructors

    public ZaldeZaException()
    {
    }

    public ZaldeZaException(string message)
      : base(message)
    {
    }

    public ZaldeZaException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public ZaldeZaException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    #endregion
  }
}
