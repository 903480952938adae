using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;

namespace NorvoFen.RuntimeBase.DirectoryServices
{
    /// <summary>
    /// Reads the groups and users of an Active Directory (or another LDAP directory with the same
    /// attributes) below the configured base DN, page by page.
    /// </summary>
    public sealed class ActiveDirectory
    {
        private const int PageSize = 500;

        private static readonly string[] _attributes =
        {
            @"objectGUID", @"name", @"cn", @"sAMAccountName", @"description", @"mail", @"memberOf",
        };

        private readonly ActiveDirectoryConfiguration _configuration;

        public ActiveDirectory(ActiveDirectoryConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public ADGroupInfo[] GetGroupInfos()
        {
            return search(@"(objectClass=group)")
                .Select(e => new ADGroupInfo
                {
                    Guid = guid(e),
                    Name = text(e, @"name") ?? text(e, @"cn"),
                    SamName = text(e, @"sAMAccountName"),
                    Description = text(e, @"description"),
                    DistinguishedName = e.DistinguishedName,
                })
                .OrderBy(g => g.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToArray();
        }

        public ADUserInfo[] GetUserInfos()
        {
            return search(@"(&(objectClass=user)(objectCategory=person))")
                .Select(e => new ADUserInfo
                {
                    Guid = guid(e),
                    Name = text(e, @"name") ?? text(e, @"cn"),
                    SamName = text(e, @"sAMAccountName"),
                    EMail = text(e, @"mail"),
                    Description = text(e, @"description"),
                    MemberOf = texts(e, @"memberOf"),
                })
                .OrderBy(u => u.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToArray();
        }

        private IEnumerable<SearchResultEntry> search(string filter)
        {
            var server = _configuration.LdapServer?.Trim();
            if (string.IsNullOrEmpty(server)) throw new InvalidOperationException(@"No LDAP server is configured.");

            var identifier = server.Contains(':') && int.TryParse(server.Substring(server.LastIndexOf(':') + 1), out var port)
                ? new LdapDirectoryIdentifier(server.Substring(0, server.LastIndexOf(':')), port)
                : new LdapDirectoryIdentifier(server);

            using var connection = new LdapConnection(identifier);
            connection.SessionOptions.ProtocolVersion = 3;

            if (string.IsNullOrEmpty(_configuration.LdapUserName))
            {
                connection.AuthType = AuthType.Negotiate;
                connection.Bind();
            }
            else
            {
                connection.AuthType = AuthType.Basic;
                connection.Bind(new NetworkCredential(_configuration.LdapUserName, _configuration.LdapPassword ?? string.Empty));
            }

            var result = new List<SearchResultEntry>();
            var paging = new PageResultRequestControl(PageSize);
            var request = new SearchRequest(_configuration.LdapBaseDN ?? string.Empty, filter, SearchScope.Subtree, _attributes);
            request.Controls.Add(paging);

            while (true)
            {
                var response = (SearchResponse)connection.SendRequest(request);
                result.AddRange(response.Entries.Cast<SearchResultEntry>());

                var pageResponse = response.Controls.OfType<PageResultResponseControl>().FirstOrDefault();
                if (pageResponse == null || pageResponse.Cookie == null || pageResponse.Cookie.Length == 0) break;

                paging.Cookie = pageResponse.Cookie;
            }

            return result;
        }

        private static string text(SearchResultEntry entry, string attribute)
        {
            var values = entry.Attributes[attribute];
            return values == null || values.Count == 0 ? null : values.GetValues(typeof(string)).Cast<string>().FirstOrDefault();
        }

        private static string[] texts(SearchResultEntry entry, string attribute)
        {
            var values = entry.Attributes[attribute];
            return values == null || values.Count == 0 ? Array.Empty<string>() : values.GetValues(typeof(string)).Cast<string>().ToArray();
        }

        private static Guid guid(SearchResultEntry entry)
        {
            var values = entry.Attributes[@"objectGUID"];
            var bytes = values == null || values.Count == 0 ? null : values.GetValues(typeof(byte[])).Cast<byte[]>().FirstOrDefault();
            return bytes is { Length: 16 } ? new Guid(bytes) : Guid.Empty;
        }
    }
}
