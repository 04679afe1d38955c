/*
 * Login request with username and password as public fields, marked for both DataContract and
 * binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [Serializable()]
    [DataContract]
    public class LoginAuthenticationRequest
    {
        [DataMember()]
        public string Password;
        [DataMember()]
        public string Username;
    }
}
