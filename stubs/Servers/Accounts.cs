// Stand-in for the login server's user store: the accounts of accounts.txt (sample data), one a line:
// user id, phone number, password, name.
using System;
using System.Collections.Generic;
using System.IO;

namespace Servers
{
    public class Account
    {
        public string Id;
        public string Phone;
        public string Password;
        public string Name;
    }

    public class Accounts
    {
        readonly List<Account> m_List = new List<Account>();

        public Accounts(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(',');
                m_List.Add(new Account { Id = f[0].Trim(), Phone = f[1].Trim(), Password = f[2].Trim(), Name = f[3].Trim() });
            }
        }

        public Account ByPhone(string phone)
        {
            return m_List.Find(a => a.Phone == phone);
        }

        public Account ById(string id)
        {
            return m_List.Find(a => a.Id == id);
        }
    }
}
