using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Common.Helper;
using Common.Model;
using CR_ClientManagerService;
using Server;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the server stand-in on a free loopback port for each test.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string User = "anna", Password = "till-password-1";
        public readonly int Port;
        public readonly StandInServer Server;

        public ServerFixture()
        {
            Port = LocalServer.FreePort();
            Server = new StandInServer(Port, new Dictionary<string, string> { { User, Password } });
            Server.Start();
        }

        /// <summary>
        /// The host and port are passed as one address here, while PasswordChangingClient passes
        /// them as separate arguments.
        /// </summary>
        public ClientManagerService Client(string password = Password) => new ClientManagerService(User, password, $"127.0.0.1:{Port}", 1);

        public void Dispose() => Server.Dispose();
    }

    public class ConnectionTests : ServerFixture
    {
        class PasswordChangingClient : ClientManagerService
        {
            public PasswordChangingClient(int port) : base(User, ServerFixture.Password, "127.0.0.1", 1, port) { }
            /// <summary>
            /// Password is set after Connect, so the test can check that a later Login is refused.
            /// </summary>
            public void ChangePassword(string password) => Password = password;
        }

        [Fact]
        public async Task ConnectAndLoginGiveTokenAndKey()
        {
            var client = Client();
            Assert.True(await client.Connect());
            var login = client.Login();
            Assert.True(login.Result);
            Assert.False(string.IsNullOrEmpty(login.Token.Token));
            Assert.False(string.IsNullOrEmpty(client.SymmetricKey));
            Assert.Equal(login.SymmetricKey, client.SymmetricKey);
            // The public key is expected as RSA key XML fetched through the encrypted client.
            Assert.StartsWith("<RSAKeyValue>", client.EncryptedClient.Get<string>(new ServiceStack.GetPublicKey()));
            client.Disconnect();
        }

        [Fact]
        public async Task WrongPasswordIsRefused()
        {
            var stranger = Client("wrong");
            Assert.False(await stranger.Connect());
            // Connect already fails with the wrong password, and Login fails as well.
            Assert.False(stranger.Login().Result);

            var client = new PasswordChangingClient(Port);
            Assert.True(await client.Connect());
            client.ChangePassword("wrong");
            var login = client.Login();
            Assert.False(login.Result);
            // A refused login is expected to return no token at all.
            Assert.Null(login.Token);
            client.Disconnect();
        }

        [Fact]
        public async Task SecondLoginPublishesNewTokenUntilUnsubscribed()
        {
            var first = Client();
            Assert.True(await first.Connect());
            Assert.True(first.Login().Result);
            var tokens = new List<string>();
            // Tokens may arrive as null, hence the null-conditional access; the list is locked
            // because callbacks can come from other threads.
            first.OnTokenChanged += (s, token) => { lock (tokens) tokens.Add(token?.Token); };
            first.InitCallback();

            var second = Client();
            Assert.True(await second.Connect());
            var secondToken = second.Login().Token.Token;
            // A later login by another client is expected to push its token to the subscribed
            // client within five seconds.
            Assert.True(SpinWait.SpinUntil(() => { lock (tokens) return tokens.Contains(secondToken); }, 5000));

            first.Unsubscribe(Common.Enum.ChannelsComunication.Token.ToString());
            var third = Client();
            Assert.True(await third.Connect());
            var thirdToken = third.Login().Token.Token;
            // An absent event can only be shown by waiting, so one second is given for a publish
            // that must not come.
            Thread.Sleep(1000);
            lock (tokens) Assert.DoesNotContain(thirdToken, tokens);
            foreach (var c in new[] { first, second, third }) c.Disconnect();
        }

        [Fact]
        public async Task LogoutReturnsTrueAndDisconnects()
        {
            var client = Client();
            Assert.True(await client.Connect());
            var tokens = 0;
            client.OnTokenChanged += (s, t) => Interlocked.Increment(ref tokens);
            client.InitCallback();
            Assert.True(client.Logout(client.Login().Token.ID));
            // After the first logout, a second logout with ID 1 is expected to fail.
            Assert.False(client.Logout(1));

            var other = Client();
            Assert.True(await other.Connect());
            Assert.True(other.Login().Result);
            Thread.Sleep(1000);
            // Logout also drops the token subscription, so the other client's login must raise no
            // event.
            Assert.Equal(0, tokens);

            // after Logout, Connect opens a new event stream that InitCallback subscribes again
            Assert.True(await client.Connect());
            Assert.True(client.Login().Result);
            client.InitCallback();
            Assert.True(other.Login().Result);
            Assert.True(SpinWait.SpinUntil(() => tokens > 0, 5000));
            foreach (var c in new[] { client, other }) c.Disconnect();
        }

        [Fact]
        public void AesDecryptsWhatWasEncryptedWithThePassword()
        {
            var password = "symmetric-key-42";
            var message = Encoding.Unicode.GetBytes("{\"Channel\":\"Token\"}");
            var cipher = Encrypt(message, password);
            Assert.Equal(message, AesHelper.SimpleDecryptWithPassword(cipher, password));
            Assert.Null(AesHelper.SimpleDecryptWithPassword(cipher, "another-password"));
            // Byte 40 lies past the 32-byte header of salts and IV, inside the cipher text, so the
            // tag no longer matches and null is expected.
            cipher[40] ^= 1;
            Assert.Null(AesHelper.SimpleDecryptWithPassword(cipher, password));
            // A too-short password is expected to throw instead of returning null.
            Assert.Throws<ArgumentException>(() => AesHelper.SimpleDecryptWithPassword(cipher, "short"));
        }

        /// <summary>
        /// [crypt salt 8][auth salt 8][IV 16][AES-256-CBC cipher text][HMAC-SHA256 tag 32], keys from PBKDF2.
        /// </summary>
        static byte[] Encrypt(byte[] message, string password)
        {
            // For the 19-character test message, Unicode gives 38 bytes, PKCS7 pads them to 48,
            // and the result is 8 + 8 + 16 + 48 + 32 = 112 bytes.
            var cryptSalt = new byte[8]; var authSalt = new byte[8];
            using (var rng = RandomNumberGenerator.Create()) { rng.GetBytes(cryptSalt); rng.GetBytes(authSalt); }
            // Separate salts give independent 32-byte keys for AES-256 and for HMAC, each from
            // 10000 PBKDF2 iterations.
            var cryptKey = new Rfc2898DeriveBytes(password, cryptSalt, 10000).GetBytes(32);
            var authKey = new Rfc2898DeriveBytes(password, authSalt, 10000).GetBytes(32);
            using (var aes = new AesManaged { KeySize = 256, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            {
                aes.GenerateIV();
                var cipher = aes.CreateEncryptor(cryptKey, aes.IV).TransformFinalBlock(message, 0, message.Length);
                var body = cryptSalt.Concat(authSalt).Concat(aes.IV).Concat(cipher).ToArray();
                // The tag covers the salts, the IV and the cipher text, so a change to any of them
                // fails verification.
                return body.Concat(new HMACSHA256(authKey).ComputeHash(body)).ToArray();
            }
        }
    }
}
