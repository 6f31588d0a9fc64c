// Stand-in for System.DirectoryServices.AccountManagement, which Mono does not have: only
// UserPrincipal.Current.GetGroups() and the members called on its result. It answers the current
// user's local groups from the system's group database (/etc/passwd and /etc/group).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public class Principal
    {
        public string SamAccountName { get; protected set; }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(string _name)
        {
            SamAccountName = _name;
        }
    }

    public class UserPrincipal : Principal
    {
        public static UserPrincipal Current => new UserPrincipal { SamAccountName = Environment.UserName };

        public PrincipalSearchResult<Principal> GetGroups()
        {
            var lines = new Func<string, string[][]>(path => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split(':')).Where(f => f.Length >= 4).ToArray() : new string[0][]);
            string primaryGroupId = lines("/etc/passwd").FirstOrDefault(f => f[0] == SamAccountName)?[3];
            var groups = lines("/etc/group").Where(f => f[2] == primaryGroupId || f[3].Split(',').Contains(SamAccountName))
                .Select(f => (Principal)new GroupPrincipal(f[0])).ToList();
            return new PrincipalSearchResult<Principal>(groups);
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> results;

        public PrincipalSearchResult(List<T> _results)
        {
            results = _results;
        }

        public IEnumerator<T> GetEnumerator() => results.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => results.GetEnumerator();
        public void Dispose() { }
    }
}
