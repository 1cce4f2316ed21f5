/*
 * Pairs a command name with its key text and an optional display name, each defaulting to an empty
 * string.
 */
namespace FENLETEC.Classes.Configuration.Edytor
{
    public class KeyAndCommand
    {
        public string VBCommand = "";
        public string Key = "";
        public string FriendlyName = "";

        public KeyAndCommand(string command, string key)
        {
            VBCommand = command;
            Key = key;
        }

        public KeyAndCommand(string command, string key, string name)
        {
            VBCommand = command;
            Key = key;
            FriendlyName = name;
        }
    }
}
