using System.Collections;

namespace Lookeen
{
    /// <summary>
    /// Command line switches: -name or --name, the value after a space, = or :, quotes dropped.
    /// A switch without a value holds an empty string; an absent one gives null.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public class Arguments
    {
        private Hashtable _parameters = new Hashtable();

        public Arguments(string[] args)
        {
            string waiting = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("-"))
                {
                    string[] parts = arg.TrimStart('-').Split(new char[] { '=', ':' }, 2);
                    waiting = parts.Length == 1 ? parts[0] : null;
                    _parameters[parts[0]] = parts.Length == 1 ? "" : parts[1].Trim('"', '\'');
                }
                else if (waiting != null)
                {
                    _parameters[waiting] = arg.Trim('"', '\'');
                    waiting = null;
                }
            }
        }

        public string this[string param]
        {
            get { return (string)_parameters[param]; }
        }
    }
}
