/*
 * Stores translated terms by id in a table that providers fill and read back by id, each provider
 * reporting its own two-letter language code. It also holds proxy login and connection options in
 * a serializable object that can make a field-by-field duplicate of itself.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Lookeen
{
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public abstract class LanguageProvider
    {
        public Hashtable _terms = new Hashtable(1000);

        public LanguageProvider()
        {
        }

        /// <summary>
        /// Only the first term stored for an id is kept, and later calls with the same id return
        /// early. A null id makes Hashtable.Add throw, the catch swallows it, and nothing is
        /// stored.
        /// </summary>
        public void SetTerm( string id, string term)
        {
            try
            {
                if (_terms.ContainsKey(id))
                    return;
                _terms.Add(id, term);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// An id that was never set gives null, because the Hashtable indexer returns null for a
        /// missing key.
        /// </summary>
        public string GetString(string id)
        {
            return (string)_terms[id];
        }
        public abstract string GetLanguageISO2();
    }

    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    [Serializable()]
    public class ProxySettings
    {
        private string _Username = "";
        /// <summary>
        /// This field is left out of serialization, and field initializers do not run on
        /// deserialization, so a restored object holds null here, not an empty string.
        /// </summary>
        [NonSerialized()]
        private string _Password = "";
        private string _Domain = "";
        private string _DomainURI = "";
        private int _Port = 8080;
        private string _ProxyType = "Basic";

        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        public string DomainURI
        {
            get { return _DomainURI; }
            set { _DomainURI = value; }
        }
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        /// <summary>
        /// Basic, Digest, Negotiate
        /// </summary>
        public string ProxyType
        {
            get { return _ProxyType; }
            set { _ProxyType = value; }
        }
        /// <summary>
        /// The duplicate also takes the password, which serialization leaves out. Strings are
        /// immutable, so changing a property on either object leaves the other unchanged.
        /// </summary>
        public ProxySettings Copy()
        {
            ProxySettings p = new ProxySettings();
            p._Domain = _Domain;
            p._DomainURI = _DomainURI;
            p._Port = _Port;
            p._ProxyType = _ProxyType;
            p._Username = _Username;
            p._Password = _Password;
            return p;
        }
    }
}
