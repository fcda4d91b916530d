// Stand-in for the login server's token service: it issues the JSON Web Tokens the client stores
// (HS256, signed with a key the stand-in makes once and keeps in its data folder, so tokens stay good
// across restarts) and checks that a token it is shown is one it issued and has not expired.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public class Tokens
    {
        public const string Issuer = "http://127.0.0.1/stand-in";
        readonly byte[] m_Key;

        public Tokens(string keyFile)
        {
            if (File.Exists(keyFile))
            {
                m_Key = Convert.FromBase64String(File.ReadAllText(keyFile).Trim());
                return;
            }
            m_Key = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(m_Key);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(keyFile)));
            File.WriteAllText(keyFile, Convert.ToBase64String(m_Key));
        }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// An access token (the claims the client reads: sub, phone_number, and those of its
        /// accesstokenData) or, with use "refresh", a refresh token.
        /// </summary>
        public string Issue(Account account, string method, string use, long lifetime)
        {
            long now = Now();
            JObject claims = new JObject
            {
                ["nbf"] = now,
                ["exp"] = now + lifetime,
                ["iss"] = Issuer,
                ["client_id"] = "open.admin",
                ["sub"] = account.Id,
                ["auth_time"] = now,
                ["idp"] = "local",
                ["iat"] = now,
                ["scope"] = new JArray("openid", "profile", "offline_access"),
                ["amr"] = new JArray(method),
                ["phone_number"] = account.Phone,
                ["token_use"] = use,
            };
            string head = Part(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string body = Part(Encoding.UTF8.GetBytes(claims.ToString(Newtonsoft.Json.Formatting.None)));
            return head + "." + body + "." + Sign(head + "." + body);
        }

        /// <summary>
        /// The claims of a token this stand-in issued for that use and that is still in force, else null.
        /// </summary>
        public JObject Check(string token, string use)
        {
            if (string.IsNullOrEmpty(token))
                return null;
            string[] parts = token.Split('.');
            if (parts.Length != 3 || Sign(parts[0] + "." + parts[1]) != parts[2])
                return null;
            JObject claims;
            try
            {
                claims = JObject.Parse(Encoding.UTF8.GetString(Unpart(parts[1])));
            }
            catch (Exception)
            {
                return null;
            }
            if ((string)claims["token_use"] != use || (long)claims["exp"] < Now())
                return null;
            return claims;
        }

        string Sign(string data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(m_Key))
                return Part(hmac.ComputeHash(Encoding.ASCII.GetBytes(data)));
        }

        static string Part(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static byte[] Unpart(string part)
        {
            string s = part.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }
    }
}
