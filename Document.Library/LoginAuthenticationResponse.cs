/*
 * Login response that adds nothing to the inherited success and error fields.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [Serializable()]
    [DataContract]
    public class LoginAuthenticationResponse : IDocResponse
    {
    }
}
