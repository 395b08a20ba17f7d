/*
 * Pairs a user name with a token and an optional creation time.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class UserToken
    {
        public string Username { get; set; }
        public string Token { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
