/*
 * Base exception for server errors, with the standard constructors so subclasses like
 * PlaytomicException can forward message and inner exception.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class ServerException : Exception
{
    public ServerException() { }

    public ServerException(string message) : base(message) { }

    public ServerException(string message, Exception inner) : base(message, inner) { }

    protected ServerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
}
