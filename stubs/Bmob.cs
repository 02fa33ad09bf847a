// Stand-in for the Bmob cloud SDK for Unity (cn.bmob.*): a user table kept inside the process.
// Signup, Login, UpdateUser and Find work on that table; callbacks arrive on the main thread on the
// next frame, failures as BmobException with {"code":N,"error":"..."} in the message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using cn.bmob.exception;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.json;
using cn.bmob.response;

namespace cn.bmob.exception
{
    public class BmobException : Exception
    {
        public BmobException(int code, string error) : base("{\"code\":" + code + ",\"error\":\"" + error + "\"}") { }
    }
}

namespace cn.bmob.http
{
    public delegate void BmobCallback<T>(T response, BmobException exception);
}

namespace cn.bmob.json
{
    /// <summary>One stored row: field name to int or string.</summary>
    public class BmobRow : Dictionary<string, object> { }
}

namespace cn.bmob.response
{
    public class UpdateCallbackData { public string updatedAt; }
    public class QueryCallbackData<T> { public List<T> results = new List<T>(); public BmobInt count; }
}

namespace cn.bmob.io
{
    public abstract class BmobValue<T> { public abstract T Get(); }

    public class BmobInt : BmobValue<int>
    {
        int v;
        public BmobInt() { }
        public BmobInt(int v) => this.v = v;
        public override int Get() => v;
        public void Set(int value) => v = value;
        public static implicit operator BmobInt(int v) => new BmobInt(v);
        public static implicit operator int(BmobInt b) => b.v;
        public override string ToString() => v.ToString();
    }

    public class BmobOutput
    {
        internal readonly BmobRow row = new BmobRow();
        public void Put<T>(string name, BmobValue<T> value) { if (value != null) row[name] = value.Get(); }
        public void Put(string name, string value) { if (value != null) row[name] = value; }
    }

    public class BmobInput
    {
        readonly BmobRow row;
        internal BmobInput(BmobRow row) => this.row = row;
        public BmobInt getInt(string name) => row.TryGetValue(name, out var v) && v is int i ? new BmobInt(i) : null;
        public string getString(string name) => row.TryGetValue(name, out var v) ? v as string : null;
    }

    public class BmobTable
    {
        public string objectId, createdAt, updatedAt;
        public virtual void write(BmobOutput output, bool all)
        {
            output.Put("objectId", objectId); output.Put("createdAt", createdAt); output.Put("updatedAt", updatedAt);
        }
        public virtual void readFields(BmobInput input)
        {
            objectId = input.getString("objectId"); createdAt = input.getString("createdAt"); updatedAt = input.getString("updatedAt");
        }
    }

    public class BmobUser : BmobTable
    {
        public string username, password, email, sessionToken;
        public override void write(BmobOutput output, bool all)
        {
            base.write(output, all);
            output.Put("username", username); output.Put("password", password); output.Put("email", email);
        }
        public override void readFields(BmobInput input)
        {
            base.readFields(input);
            username = input.getString("username"); email = input.getString("email"); sessionToken = input.getString("sessionToken");
        }
    }

    public class BmobQuery
    {
        internal int limit = 100;
        internal string orderDesc;
        public BmobQuery Limit(int n) { limit = n; return this; }
        public BmobQuery OrderByDescending(string column) { orderDesc = column; return this; }
    }
}

namespace cn.bmob.api
{
    public class BmobUnity : MonoBehaviour
    {
        /// <summary>The cloud's user table, shared by every BmobUnity in the process.</summary>
        public static readonly List<BmobRow> Users = new List<BmobRow>();
        static int nextId;

        static T Read<T>(BmobRow row) where T : BmobTable, new()
        {
            var t = new T();
            t.readFields(new BmobInput(row));
            return t;
        }

        // Answers on the main thread at the next frame, as the SDK does; an offline device gets a network error.
        void Run<T>(BmobCallback<T> cb, Func<T> work) => StartCoroutine(Later(() =>
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                cb(default, new BmobException(9016, "The network is not available,please check your network!"));
                return;
            }
            T r;
            try { r = work(); }
            catch (BmobException ex) { cb(default, ex); return; }
            cb(r, null);
        }));
        static IEnumerator Later(Action a) { yield return null; a(); }

        public void Signup<T>(T user, BmobCallback<T> callback) where T : BmobUser, new()
        {
            var output = new BmobOutput();
            user.write(output, true);
            var row = output.row;
            Run(callback, () =>
            {
                var name = row.TryGetValue("username", out var n) ? n as string : null;
                if (string.IsNullOrEmpty(name)) throw new BmobException(200, "username is missing.");
                if (!row.ContainsKey("password")) throw new BmobException(201, "password is missing.");
                if (Users.Any(u => (string)u["username"] == name)) throw new BmobException(202, "username '" + name + "' already taken.");
                var stamp = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                row["objectId"] = (++nextId).ToString("x10");
                row["createdAt"] = row["updatedAt"] = stamp;
                Users.Add(row);
                return Session<T>(row);
            });
        }

        static T Session<T>(BmobRow row) where T : BmobTable, new()
        {
            var copy = new BmobRow();
            foreach (var p in row) if (p.Key != "password") copy[p.Key] = p.Value;
            // The token is derived from objectId so that UpdateUser can check it by rebuilding it;
            // the real service issues its own tokens.
            copy["sessionToken"] = "s" + row["objectId"];
            return Read<T>(copy);
        }

        public void Login<T>(string username, string password, BmobCallback<T> callback) where T : BmobUser, new() =>
            Run(callback, () =>
            {
                var row = Users.FirstOrDefault(u => (string)u["username"] == username && (string)u["password"] == password);
                if (row == null) throw new BmobException(101, "username or password incorrect.");
                return Session<T>(row);
            });

        public void UpdateUser(string objectId, BmobUser data, string sessionToken, BmobCallback<UpdateCallbackData> callback)
        {
            var output = new BmobOutput();
            data.write(output, false);
            Run(callback, () =>
            {
                var row = Users.FirstOrDefault(u => (string)u["objectId"] == objectId);
                if (row == null) throw new BmobException(101, "object not found for " + objectId + ".");
                if (sessionToken != "s" + objectId) throw new BmobException(206, "User cannot be altered without sessionToken Error.");
                foreach (var p in output.row) if (p.Key != "objectId" && p.Key != "createdAt") row[p.Key] = p.Value;
                row["updatedAt"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                return new UpdateCallbackData { updatedAt = (string)row["updatedAt"] };
            });
        }

        public void Find<T>(string table, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable, new() =>
            Run(callback, () =>
            {
                // Only the user table exists here, while the real service can query any table.
                if (table != "_User") throw new BmobException(101, "object not found for " + table + ".");
                IEnumerable<BmobRow> rows = Users;
                if (query.orderDesc != null)
                    rows = rows.OrderByDescending(r => r.TryGetValue(query.orderDesc, out var v) && v is int i ? i : int.MinValue);
                var list = rows.Take(query.limit).Select(r => Session<T>(r)).ToList();
                foreach (var t in list) if (t is BmobUser u) u.sessionToken = null;
                return new QueryCallbackData<T> { results = list, count = Users.Count };
            });
    }
}
