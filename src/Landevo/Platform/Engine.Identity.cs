/*
 * Handles signing in and out and the password life cycle of User records. Login checks a PBKDF2
 * hash and stores a new Session, keyed by a random token, in the shared Sessions map. A reset goes
 * through the security answer, which mails a link holding a one-time PasswordToken; SetPassword
 * later finds the user by that token. StorePassword is the common last step of SetPassword and
 * ChangePassword: it checks the input, writes the new hash, question and answer, and clears
 * PasswordToken so the link stops matching. Users are looked up through FindUser, which trims the
 * name, ignores case and skips deleted rows.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Landevo.Platform.Objects;
using Landevo.Platform.Web.Utils;

namespace Landevo.Platform
{
    public static partial class Engine
    {
        /// <summary>
        /// Returned both when no user is found and when the password does not match, so the reply
        /// is the same in both cases.
        /// </summary>
        private const string WrongCredentials = "Invalid username or password.";

        /// <summary>Signs a user in; Data is the new Session.</summary>
        public static Error Login(string username, string password)
        {
            var user = FindUser(username);
            // A null password is checked as the empty string, and a user with no PasswordHash
            // fails because VerifyPassword returns false for an empty stored value.
            if (user == null || !VerifyPassword(password ?? "", user.GetString("PasswordHash")))
                return Error.Fail(WrongCredentials, "LoginFailed");
            // The session Id is a 32-character hex token from NewToken, and LastAccess starts the
            // idle clock that GetSession checks.
            var session = new Session { Id = NewToken(), LoggedInUser = ToUser(user), LastAccess = DateTime.UtcNow };
            // Stored in the static Sessions map, which GetSession, Logout and every Guarded call
            // read.
            Sessions[session.Id] = session;
            return Error.Ok(session);
        }

        /// <summary>
        /// An unknown or already expired Id removes nothing. A null Id is skipped because
        /// ConcurrentDictionary throws on a null key.
        /// </summary>
        public static void Logout(string sessionId)
        {
            Session session;
            if (sessionId != null)
                Sessions.TryRemove(sessionId, out session);
        }

        /// <summary>
        /// Only the question is returned; the answer stays in the row and is checked by
        /// ResetPassword.
        /// </summary>
        public static Error GetSecurityQuestion(string username)
        {
            var user = FindUser(username);
            if (user == null)
                return Error.Fail("No user found with this username.", "UnknownUser");
            if (string.IsNullOrEmpty(user.GetString("SecurityQuestion")))
                return Error.Fail("This user has no security question yet.", "NoSecurityQuestion");
            return Error.Ok(new JsonObject { { "SecurityQuestion", user.GetString("SecurityQuestion") } });
        }

        /// <summary>The right security answer mails the user a new link to SetPassword.</summary>
        public static Error ResetPassword(string username, string securityAnswer, string linkBase)
        {
            var user = FindUser(username);
            if (user == null)
                return Error.Fail("No user found with this username.", "UnknownUser");
            // The stored answer is compared with the trimmed input, ignoring case, so "paris "
            // matches a stored "Paris". A user with no stored answer can never pass.
            if (string.IsNullOrEmpty(user.GetString("SecurityAnswer"))
                || !string.Equals(user.GetString("SecurityAnswer"), (securityAnswer ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                return Error.Fail("The security answer is not correct.", "WrongAnswer");
            // Each call makes a new token that replaces any earlier one, so only the most recently
            // mailed link works.
            MailPasswordLink(user, linkBase);
            return Error.Ok(null, "A link to set your password has been mailed to you.");
        }

        /// <summary>From a SetPassword link: Token, SecurityQuestion, SecurityAnswer, NewPassword, ConfirmPassword.</summary>
        public static Error SetPassword(JsonObject data)
        {
            var token = data.GetString("Token");
            // A missing or empty token fails without a query; otherwise the token must equal a
            // non-deleted user's stored PasswordToken.
            var user = string.IsNullOrEmpty(token) ? null : Read("SELECT * FROM [User] WHERE PasswordToken = @p0 AND IsDeleted = 0", token).FirstOrDefault();
            if (user == null)
                return Error.Fail("This link is not valid or has already been used.", "InvalidToken");
            // StorePassword gives null on success, which ?? turns into the Ok reply. It also sets
            // PasswordToken to NULL, so the same link fails the next time.
            return StorePassword(user, data) ?? Error.Ok(null, "Your password has been set.");
        }

        /// <summary>OldPassword, NewPassword, ConfirmPassword, SecurityQuestion, SecurityAnswer of the signed-in user.</summary>
        public static Error ChangePassword(string sessionId, JsonObject data)
        {
            var session = GetSession(sessionId);
            if (session == null)
                return Expired();
            // The row is read again because the session's User, built by ToUser, carries no
            // PasswordHash.
            var user = Read("SELECT * FROM [User] WHERE Id = @p0", session.LoggedInUser.Id).First();
            if (!VerifyPassword(data.GetString("OldPassword") ?? "", user.GetString("PasswordHash")))
                return Error.Fail("The current password is not correct.", "WrongPassword");
            var error = StorePassword(user, data);
            if (error != null)
                return error;
            // The session's cached User is rebuilt from the updated row, so its SecurityQuestion
            // shows the new choice.
            session.LoggedInUser = ToUser(Read("SELECT * FROM [User] WHERE Id = @p0", user["Id"]).First());
            return Error.Ok(null, "Your password has been changed.");
        }

        /// <summary>Registers an organization and its first user, and mails the user a SetPassword link.</summary>
        public static Error CreateOrganization(JsonObject org, JsonObject user, bool sendEmail, string linkBase)
        {
            // Needs no session; Caught turns any exception, such as one from SaveRecord or the
            // mailer, into a failed Error.
            return Caught(() =>
            {
                if (string.IsNullOrEmpty(user.GetString("Username")) || string.IsNullOrEmpty(user.GetString("Email")))
                    return Error.Fail("The user needs a username and an email.", "Invalid");
                // Checked before anything is saved, so a taken username leaves no Organization
                // record behind.
                if (FindUser(user.GetString("Username")) != null)
                    return Error.Fail("The username " + user.GetString("Username") + " is taken.", "UsernameTaken");
                bool created;
                org["ObjType"] = "Organization";
                // Ids are removed so that SaveRecord always creates new records instead of
                // updating existing ones.
                org.Remove("Id");
                // A null userId leaves CreatedBy and ModifiedBy empty, because no user is signed
                // in.
                var savedOrg = SaveRecord(null, org, out created);
                user["ObjType"] = "User";
                user.Remove("Id");
                user["Organization"] = savedOrg["Id"];
                // A given Name wins. Otherwise the first and last names are joined and trimmed, so
                // no FirstName and a LastName of Smith give "Smith".
                user["Name"] = user.GetString("Name") ?? (user.GetString("FirstName") + " " + user.GetString("LastName")).Trim();
                var savedUser = SaveRecord(null, user, out created);
                // Without the mail, no PasswordToken is set for the new user.
                if (sendEmail)
                    MailPasswordLink(savedUser, linkBase);
                return Error.Ok(savedOrg, "The organization is registered. A link to set the password has been mailed to " + user.GetString("Email") + ".");
            });
        }

        /// <summary>Stores the user's new password (hashed) and security question and answer, and ends any
        /// SetPassword link; or gives the Error that keeps them from being stored.</summary>
        private static Error StorePassword(JsonObject user, JsonObject data)
        {
            if (string.IsNullOrEmpty(data.GetString("NewPassword")))
                return Error.Fail("Please enter a new password.", "Invalid");
            // The comparison is ordinal and case-sensitive, so "Abc" and "abc" do not match.
            if (data.GetString("NewPassword") != data.GetString("ConfirmPassword"))
                return Error.Fail("The new passwords do not match.", "Invalid");
            // The answer must contain non-space text, because it is trimmed when stored and
            // compared trimmed in ResetPassword.
            if (string.IsNullOrEmpty(data.GetString("SecurityQuestion")) || string.IsNullOrWhiteSpace(data.GetString("SecurityAnswer")))
                return Error.Fail("Please choose a security question and give its answer.", "Invalid");
            // @p0 is the user's Id and serves both ModifiedBy and the WHERE clause, so the change
            // is recorded as made by the user. The token is cleared in the same statement.
            Execute("UPDATE [User] SET PasswordHash = @p1, SecurityQuestion = @p2, SecurityAnswer = @p3, PasswordToken = NULL, ModifiedOn = @p4, ModifiedBy = @p0 WHERE Id = @p0",
                user["Id"], HashPassword(data.GetString("NewPassword")), data.GetString("SecurityQuestion"), data.GetString("SecurityAnswer").Trim(), Now());
            return null;
        }

        /// <summary>
        /// The token is stored before the mail is sent, so the link works as soon as it arrives; it
        /// points to linkBase + "/SetPassword?token=" + token.
        /// </summary>
        private static void MailPasswordLink(JsonObject user, string linkBase)
        {
            var token = NewToken();
            Execute("UPDATE [User] SET PasswordToken = @p1 WHERE Id = @p0", user["Id"], token);
            Mailer.Send(user.GetString("Email"), "Set your password",
                "Hello " + user.GetString("Name") + ",\r\n\r\nOpen this link to set your password:\r\n" + linkBase + "/SetPassword?token=" + token + "\r\n");
        }

        private static JsonObject FindUser(string username)
        {
            // A null or whitespace name gives null without a query. Both sides are lowered after
            // trimming, so "Alice " finds a user named "alice".
            return string.IsNullOrWhiteSpace(username) ? null
                : Read("SELECT * FROM [User] WHERE lower(Username) = lower(@p0) AND IsDeleted = 0", username.Trim()).FirstOrDefault();
        }

        private static User ToUser(JsonObject row)
        {
            // Only the public columns are copied into the session's User; the hash, answer and
            // token are left out.
            return new User
            {
                Id = row.GetString("Id"), Username = row.GetString("Username"), Name = row.GetString("Name"), Email = row.GetString("Email"),
                SecurityQuestion = row.GetString("SecurityQuestion")
            };
        }

        private static string NewToken()
        {
            // 16 random bytes become 32 lowercase hex characters; for example, the bytes 0A and FF
            // give "0aff".
            return BitConverter.ToString(RandomBytes(16)).Replace("-", "").ToLowerInvariant();
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            // Filled from the cryptographic random number generator.
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return bytes;
        }

        /// <summary>PBKDF2 with a random salt, kept as "salt:hash" in base 64.</summary>
        private static string HashPassword(string password)
        {
            var salt = RandomBytes(16);
            // The 16-byte salt and the 10000 iterations must match VerifyPassword, which rebuilds
            // the hash from the stored salt.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        private static bool VerifyPassword(string password, string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return false;
            // Base 64 never contains ':', so the split yields the salt and then the hash. The hash
            // is rebuilt with the same settings and compared as base-64 text.
            var parts = stored.Split(':');
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[0]), 10000))
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[1];
        }
    }
}
