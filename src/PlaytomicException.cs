/*
 * A ServerException subtype with an optional message and inner exception, both defaulted.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class PlaytomicException : ServerException
{
   public PlaytomicException(string message = "", System.Exception inner = null) : base(message, inner) { }
}
