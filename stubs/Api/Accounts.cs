// The backend stand-in's accounts, kept in memory: members (seeded from data/users.json, then registered),
// login tokens, passwords, deactivation, e-mail and SMS activation, coin balances, game-terms answers, the
// mails and SMS the server "sends" (kept in Outbox), and the favourite matches of each device.
using System.Net.Mail;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public class BalanceEntry
    {
        public int Id;
        public Guid TransactionId;
        /// <summary>1 game played, 2 coins added.</summary>
        public byte ProcessType;
        public decimal Amount;
        public DateTime ProcessDate;
    }

    public class User
    {
        public int Id;
        public string UserName, UserFullName, UserEmail, UserPhone, UserPassword, UserBirthdate;
        public DateTime CreateDate;
        public bool IsActive = true;
        public bool VerifyEmail;
        public bool PhoneVerified;
        /// <summary>Null until the member answered the game terms.</summary>
        public bool? TermsAccepted;
        public DateTime TermsDate;
        public string EmailCode;
        public List<BalanceEntry> Balance = new List<BalanceEntry>();

        public decimal Amount => Balance.Sum(b => b.Amount);
    }

    /// <summary>A mail or SMS the server sent.</summary>
    public class SentMessage
    {
        public string Kind;
        public string To;
        public string Text;
        public DateTime Time;
    }

    public class Accounts
    {
        readonly DataSet data;
        public readonly object Lock = new object();
        public readonly List<User> Users = new List<User>();
        public readonly Dictionary<string, int> Tokens = new Dictionary<string, int>();
        public readonly List<SentMessage> Outbox = new List<SentMessage>();
        public readonly Dictionary<string, List<JObject>> Favorites = new Dictionary<string, List<JObject>>();
        readonly HashSet<string> smsSent = new HashSet<string>();
        int nextId = 1, nextEntry = 1, nextDeactivation = 1;

        public Accounts(DataSet data)
        {
            this.data = data;
            foreach (var u in data.Users)
            {
                var user = new User
                {
                    Id = (int)u["Id"],
                    UserName = (string)u["UserName"],
                    UserFullName = (string)u["UserFullName"],
                    UserEmail = (string)u["UserEmail"],
                    UserPhone = (string)u["UserPhone"],
                    UserPassword = (string)u["UserPassword"],
                    UserBirthdate = (string)u["UserBirthdate"],
                    CreateDate = data.Anchor.AddDays(-(int)u["daysAgo"]),
                    VerifyEmail = (bool)u["VerifyEmail"],
                    PhoneVerified = (bool)u["PhoneVerified"],
                    TermsAccepted = (bool?)u["TermsAccepted"],
                };
                user.TermsDate = user.CreateDate;
                foreach (var b in u["balance"])
                {
                    AddBalance(user, (byte)(int)b[0], (decimal)b[1], data.Anchor.AddDays(-(int)b[2]));
                }
                Users.Add(user);
                nextId = Math.Max(nextId, user.Id + 1);
            }
        }

        public void AddBalance(User user, byte type, decimal amount, DateTime when)
        {
            user.Balance.Add(new BalanceEntry { Id = nextEntry++, TransactionId = Guid.NewGuid(), ProcessType = type, Amount = amount, ProcessDate = when });
        }

        /// <summary>The active member whose Bearer token the request carries, or null.</summary>
        public User UserOf(HttpRequest request)
        {
            var header = (string)request.Headers.Authorization ?? "";
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            lock (Lock)
            {
                return Tokens.TryGetValue(header.Substring(7).Trim(), out var id) ? Users.FirstOrDefault(u => u.Id == id && u.IsActive) : null;
            }
        }

        public User Find(string nameOrEmail)
        {
            return Users.FirstOrDefault(u => string.Equals(u.UserEmail, nameOrEmail, StringComparison.OrdinalIgnoreCase)
                                          || string.Equals(u.UserName, nameOrEmail, StringComparison.OrdinalIgnoreCase));
        }

        static string Digits(string phone)
        {
            var d = new string((phone ?? "").Where(char.IsDigit).ToArray());
            return d.Length > 10 ? d.Substring(d.Length - 10) : d;
        }

        public User FindPhone(string phone)
        {
            var d = Digits(phone);
            return d == "" ? null : Users.FirstOrDefault(u => u.IsActive && Digits(u.UserPhone) == d);
        }

        public void Send(string kind, string to, string text)
        {
            Outbox.Add(new SentMessage { Kind = kind, To = to, Text = text, Time = data.Clock() });
        }

        public string NewToken(User user)
        {
            var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            Tokens[token] = user.Id;
            return token;
        }

        public void RevokeTokens(User user)
        {
            foreach (var t in Tokens.Where(x => x.Value == user.Id).Select(x => x.Key).ToList())
            {
                Tokens.Remove(t);
            }
        }

        public User Register(JObject body, string apiHost, out string error)
        {
            string Field(string name) => ((string)body[name] ?? "").Trim();
            var email = Field("UserEmail");
            var name = Field("UserName");
            var password = (string)body["UserPassword"] ?? "";
            error = null;
            if (name == "" || email == "" || password == "")
            {
                error = "User name, e-mail and password are required.";
            }
            else if (!MailAddress.TryCreate(email, out _))
            {
                error = "The e-mail address is not valid.";
            }
            else if (password.Length < 6)
            {
                error = "The password must be at least 6 characters.";
            }
            else if (Users.Any(u => string.Equals(u.UserEmail, email, StringComparison.OrdinalIgnoreCase)))
            {
                error = "This e-mail address is already registered.";
            }
            else if (Users.Any(u => string.Equals(u.UserName, name, StringComparison.OrdinalIgnoreCase)))
            {
                error = "This user name is already taken.";
            }
            if (error != null)
            {
                return null;
            }
            var user = new User
            {
                Id = nextId++,
                UserName = name,
                UserFullName = Field("UserFullName"),
                UserEmail = email,
                UserPhone = Field("UserPhone"),
                UserPassword = password,
                UserBirthdate = Field("UserBirthdate"),
                CreateDate = data.Clock(),
                EmailCode = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)),
            };
            Users.Add(user);
            Send("mail", email, "Welcome " + name + "! Confirm your e-mail address: https://" + apiHost + "/api/Users/ActivateEmail?code=" + user.EmailCode);
            return user;
        }

        /// <summary>The member as RegisterV2 and RememberPasswordV2 answer it; Information adds TeamId and VerifyEmail.</summary>
        public object Member(User u)
        {
            return new { u.Id, u.UserName, u.UserFullName, UserPassword = (string)null, UserRoles = "Member", u.UserEmail, u.UserPhone, u.CreateDate, u.IsActive };
        }

        public object Information(User u)
        {
            return new
            {
                u.Id,
                u.UserName,
                u.UserFullName,
                UserPassword = (string)null,
                UserRoles = "Member",
                u.UserEmail,
                u.UserPhone,
                CreateDate = (DateTime?)u.CreateDate,
                IsActive = (bool?)u.IsActive,
                TeamId = (string)null,
                u.VerifyEmail,
            };
        }

        public object Deactivate(User user, string comment)
        {
            user.IsActive = false;
            RevokeTokens(user);
            return new { Id = nextDeactivation++, UserId = user.Id, UserDisableComment = comment, CreatedDate = data.Clock(), IsActive = true };
        }

        public void SmsSent(string phone) => smsSent.Add(Digits(phone));

        public bool SmsWasSent(string phone) => smsSent.Contains(Digits(phone));
    }

    public static class AccountRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();
            var accounts = app.Services.GetRequiredService<Accounts>();

            // OAuth-style password grant, as the app posts it: username (e-mail or user name), password, grant_type.
            app.MapPost("/token", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                if (form["grant_type"] != "password")
                {
                    return ApiServer.Json(new { error = "unsupported_grant_type" }, 400);
                }
                lock (accounts.Lock)
                {
                    var user = accounts.Find(form["username"]);
                    if (user == null || user.UserPassword != form["password"])
                    {
                        return ApiServer.Json(new { error = "invalid_grant", error_description = "The user name or password is incorrect." }, 400);
                    }
                    if (!user.IsActive)
                    {
                        return ApiServer.Json(new { error = "invalid_grant", error_description = "This account has been closed." }, 400);
                    }
                    var issued = DateTime.UtcNow;
                    return ApiServer.Json(new Dictionary<string, object>
                    {
                        ["access_token"] = accounts.NewToken(user),
                        ["token_type"] = "bearer",
                        ["expires_in"] = 1209599,
                        ["userName"] = user.UserName,
                        [".issued"] = issued.ToString("r"),
                        [".expires"] = issued.AddSeconds(1209599).ToString("r"),
                    });
                }
            });

            app.MapPost("/api/Users/RegisterV2", async (HttpRequest request) =>
            {
                var body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                lock (accounts.Lock)
                {
                    var user = accounts.Register(body, request.Host.Host, out var error);
                    if (user == null)
                    {
                        return ApiServer.Envelope(null, "REGISTER_FAILED", error);
                    }
                    return ApiServer.Envelope(accounts.Member(user));
                }
            });

            app.MapGet("/api/Users/ActivateEmail", (string code) =>
            {
                lock (accounts.Lock)
                {
                    var user = accounts.Users.FirstOrDefault(u => code != null && u.EmailCode == code);
                    if (user == null)
                    {
                        return ApiServer.Envelope(null, "INVALID_CODE", "This activation link is not valid.");
                    }
                    user.VerifyEmail = true;
                    return ApiServer.Envelope(accounts.Information(user));
                }
            });

            app.MapGet("/api/Users/MyInformation", (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    return user == null ? ApiServer.Denied() : ApiServer.Envelope(accounts.Information(user));
                }
            });

            app.MapGet("/api/Users/RememberPasswordV2", (string email) =>
            {
                lock (accounts.Lock)
                {
                    var user = accounts.Users.FirstOrDefault(u => u.IsActive && string.Equals(u.UserEmail, (email ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                    if (user == null)
                    {
                        return ApiServer.Envelope(null, "USER_NOT_FOUND", "No member was found with this e-mail address.");
                    }
                    accounts.Send("mail", user.UserEmail, "Your user name is " + user.UserName + " and your password is " + user.UserPassword + ".");
                    return ApiServer.Envelope(accounts.Member(user));
                }
            });

            app.MapGet("/api/Users/UpdatePassword", (string lastPassword, string password, HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    if (user == null)
                    {
                        return ApiServer.Envelope(null, "401", "Your session has ended. Please log in again.");
                    }
                    if (user.UserPassword != lastPassword)
                    {
                        return ApiServer.Envelope(null, "WRONG_PASSWORD", "Your current password is not correct.");
                    }
                    if ((password ?? "").Length < 6)
                    {
                        return ApiServer.Envelope(null, "SHORT_PASSWORD", "The new password must be at least 6 characters.");
                    }
                    user.UserPassword = password;
                    accounts.RevokeTokens(user);
                    return ApiServer.Envelope(accounts.Information(user));
                }
            });

            app.MapGet("/api/Users/DeactiveMyAccount", (string userComment, HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    return user == null ? ApiServer.Denied() : ApiServer.Envelope(accounts.Deactivate(user, userComment));
                }
            });

            // SMS activation: the app makes the code and sends it here to be texted ("YES" when the phone is a member's),
            // then confirms the phone ("OK").
            app.MapGet("/api/Users/ActivateMember", (string liner, string typer) =>
            {
                lock (accounts.Lock)
                {
                    var user = accounts.FindPhone(liner);
                    if (user == null || string.IsNullOrEmpty(typer))
                    {
                        return ApiServer.Json("NO");
                    }
                    accounts.Send("sms", user.UserPhone, "Your activation code: " + typer);
                    accounts.SmsSent(liner);
                    return ApiServer.Json("YES");
                }
            });

            app.MapGet("/api/Users/ActivateSMSMember", (string member) =>
            {
                lock (accounts.Lock)
                {
                    var user = accounts.FindPhone(member);
                    if (user == null || !accounts.SmsWasSent(member))
                    {
                        return ApiServer.Json("NO");
                    }
                    user.PhoneVerified = true;
                    return ApiServer.Json("OK");
                }
            });

            app.MapGet("/api/Balance/GetUserBalance", (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    if (user == null)
                    {
                        return ApiServer.Denied();
                    }
                    return ApiServer.Envelope(new
                    {
                        Id = 70000 + user.Id,
                        UserId = user.Id,
                        user.Amount,
                        user.CreateDate,
                        UpdateDate = user.Balance.Count > 0 ? user.Balance.Max(b => b.ProcessDate) : (DateTime?)null,
                    });
                }
            });

            app.MapGet("/api/Balance/GetUserBalanceHistory", (int? userId, HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    if (user == null || (userId != null && userId != user.Id))
                    {
                        return ApiServer.Envelope(new object[0], "401", "Authorization has been denied for this request.");
                    }
                    return ApiServer.Envelope(user.Balance.OrderByDescending(b => b.ProcessDate).Select(b => new
                    {
                        b.Id,
                        b.TransactionId,
                        UserId = user.Id,
                        b.ProcessType,
                        b.Amount,
                        b.ProcessDate,
                    }).ToList());
                }
            });

            app.MapGet("/api/Game/GetGameTerm", (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                lock (accounts.Lock)
                {
                    if (user == null)
                    {
                        return ApiServer.Denied();
                    }
                    return ApiServer.Envelope(user.TermsAccepted == null ? null : new { Id = user.Id, UserId = user.Id, Accepted = user.TermsAccepted.Value, ProcessDate = user.TermsDate });
                }
            });

            // Favourite matches per device id: the body of Favorites/New is the app's NotificationModel, kept as sent.
            app.MapPost("/api/Favorites/New", async (HttpRequest request) =>
            {
                var body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                var device = (string)body["UUID"] ?? "";
                var eventId = (string)body["EventId"] ?? "";
                if (device == "" || eventId == "")
                {
                    return ApiServer.Envelope(false, "BAD_REQUEST", "UUID and EventId are required.");
                }
                lock (accounts.Lock)
                {
                    if (!accounts.Favorites.TryGetValue(device, out var list))
                    {
                        accounts.Favorites[device] = list = new List<JObject>();
                    }
                    list.RemoveAll(x => (string)x["EventId"] == eventId);
                    list.Add(body);
                    return ApiServer.Envelope(true);
                }
            });

            app.MapGet("/api/Favorites/Clear/{device}/{eventId}", (string device, string eventId) =>
            {
                lock (accounts.Lock)
                {
                    var removed = accounts.Favorites.TryGetValue(device, out var list) && list.RemoveAll(x => (string)x["EventId"] == eventId) > 0;
                    return removed ? ApiServer.Envelope(true) : ApiServer.Envelope(false, "NOT_FOUND", "This match is not among the favourites.");
                }
            });

            app.MapGet("/api/Favorites/{device}", (string device) =>
            {
                lock (accounts.Lock)
                {
                    var list = accounts.Favorites.TryGetValue(device, out var l) ? l.Select(x => x.DeepClone()).ToList() : new List<JToken>();
                    return ApiServer.Envelope(new { MyFavorites = list });
                }
            });
        }
    }
}
