/*
 * Holds the editor settings as attributed properties whose initializers are the defaults.
 * ConfigurationBase writes them by reflection, one XML element per property, and writes KeyBinds
 * as a nested group. Reading creates a fresh Edytor, lets SetParameter match each child element to
 * a property by the attribute's name string, and passes the KeyBinds group to KeyBindings. An
 * element missing from the file leaves its property at the initializer value.
 */
using System.Xml;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Edytor
{
    /// <summary>
    /// Ustawienia edytora aktow (dodatku do Worda), zapisywane przez EdytorConfiguration; nazwy
    /// elementow XML sa nazwami wlasciwosci.
    /// </summary>
    public sealed class Edytor : ConfigurationBase
    {
        /// <summary>
        /// The field is created with the object because WriteConfiguration casts the KeyBinds value
        /// and calls into it. If it were null, writing a new Edytor would fail.
        /// </summary>
        private KeyBindings keyBinds = new KeyBindings();

        /// <summary>
        /// The first attribute argument, not the property name, is the element name matched on
        /// reading. Changing that string makes existing files fall back to this property's default.
        /// String properties are written and read as plain text with no conversion.
        /// </summary>
        [Configuration("Ip", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Ip { get; set; } = "127.0.0.1";

        [Configuration("Baza", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Baza { get; set; } = "fenletec";

        /// <summary>
        /// Numbers go through Convert with the invariant culture. Non-numeric text in the file
        /// makes Convert.ChangeType throw FormatException, which aborts the whole read.
        /// </summary>
        [Configuration("IdDefaultNot", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public long IdDefaultNot { get; set; } = -1;

        [Configuration("DateSeparator", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string DateSeparator { get; set; } = ".";

        /// <summary>
        /// Booleans are written as True or False and parsed back without regard to case, so a
        /// hand-edited "true" also reads.
        /// </summary>
        [Configuration("DateAfter", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DateAfter { get; set; }

        [Configuration("SpacjeWZakladkach", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool SpacjeWZakladkach { get; set; }

        [Configuration("CzyscSymbole", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool CzyscSymbole { get; set; }

        [Configuration("KolParagrafowWgWstawiania", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool KolParagrafowWgWstawiania { get; set; }

        [Configuration("KolOplatWgWstawiania", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool KolOplatWgWstawiania { get; set; }

        [Configuration("KolOsobWgWstawiania", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool KolOsobWgWstawiania { get; set; }

        [Configuration("TytolWKrTresciCzynn", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool TytolWKrTresciCzynn { get; set; }

        [Configuration("OldAktImportFolder", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string OldAktImportFolder { get; set; } = "";

        /// <summary>
        /// An int is written as plain digits. On reading, a value outside the int range throws
        /// OverflowException instead of being clipped.
        /// </summary>
        [Configuration("StringAligin", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int StringAligin { get; set; } = 1;

        [Configuration("Paraligin", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int Paraligin { get; set; } = 1;

        [Configuration("SurnameBf", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool SurnameBf { get; set; }

        [Configuration("KropkiWTys", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool KropkiWTys { get; set; }

        [Configuration("AddCurr", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool AddCurr { get; set; }

        /// <summary>
        /// DescBelow is the only boolean here that defaults to true. If its element is missing it
        /// stays true, while every other boolean stays false.
        /// </summary>
        [Configuration("DescBelow", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DescBelow { get; set; } = true;

        [Configuration("NumberAfter", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool NumberAfter { get; set; }

        [Configuration("DelPartText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DelPartText { get; set; }

        [Configuration("DelosText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DelosText { get; set; }

        [Configuration("LinePerson", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool LinePerson { get; set; }

        [Configuration("ZaznaczajGrupyOplat", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool ZaznaczajGrupyOplat { get; set; }

        [Configuration("ZaznaczarRodzajeOplat", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool ZaznaczarRodzajeOplat { get; set; }

        /// <summary>
        /// When the element is absent, -1 is kept. Unlike IdDefaultNot this is an int, so a stored
        /// value above the int range fails to read.
        /// </summary>
        [Configuration("IdStawkiPodatku", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int IdStawkiPodatku { get; set; } = -1;

        /// <summary>
        /// The invariant culture fixes the decimal point, so 23.5 is written as "23.5" and read
        /// back as 23.5 even under a culture that uses a comma. Conversion follows the double type,
        /// not the Currency element type.
        /// </summary>
        [Configuration("StawkaPodatkuVat", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Currency)]
        public double StawkaPodatkuVat { get; set; }

        [Configuration("NotarialnaText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NotarialnaText { get; set; } = "";

        [Configuration("VatText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string VatText { get; set; } = "";

        [Configuration("SdText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string SdText { get; set; } = "";

        [Configuration("PccText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PccText { get; set; } = "";

        [Configuration("SadowaText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string SadowaText { get; set; } = "";

        [Configuration("SkarbowaText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string SkarbowaText { get; set; } = "";

        [Configuration("ZakwText", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string ZakwText { get; set; } = "";

        /// <summary>
        /// Style values are strings defaulting to "0" and are stored verbatim, so any text,
        /// including leading zeros, survives a round trip unchanged.
        /// </summary>
        [Configuration("PNotarialnaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PNotarialnaStyl { get; set; } = "0";

        [Configuration("PVatStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PVatStyl { get; set; } = "0";

        [Configuration("PsdStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PsdStyl { get; set; } = "0";

        [Configuration("PPccStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PPccStyl { get; set; } = "0";

        [Configuration("PSadowaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PSadowaStyl { get; set; } = "0";

        [Configuration("PSkarbowaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PSkarbowaStyl { get; set; } = "0";

        [Configuration("PZakeStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string PZakeStyl { get; set; } = "0";

        [Configuration("KNotarialnaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KNotarialnaStyl { get; set; } = "0";

        [Configuration("KVatStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KVatStyl { get; set; } = "0";

        [Configuration("KSdStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KSdStyl { get; set; } = "0";

        [Configuration("KPccStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KPccStyl { get; set; } = "0";

        [Configuration("KSadowaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KSadowaStyl { get; set; } = "0";

        [Configuration("KSkarbowaStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KSkarbowaStyl { get; set; } = "0";

        [Configuration("KZaKwStyl", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string KZaKwStyl { get; set; } = "0";

        /// <summary>
        /// Because this is a group, WriteConfiguration wraps it in a KeyBinds element, and
        /// SetParameter returns its name instead of calling SetValue. A getter alone is therefore
        /// enough, and reading replaces the field directly.
        /// </summary>
        [Configuration("KeyBinds", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public KeyBindings KeyBinds
        {
            get { return keyBinds; }
        }

        /// <summary>
        /// Czyta elementy grupy do nowego obiektu z wartosciami domyslnymi.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            // A new instance is filled rather than this one, so a property missing from the file
            // gets its initializer default, not the current value.
            Edytor tmp = new Edytor();
            // Each Read advances one node. For a plain element, SetParameter leaves the reader on
            // that element's end tag, and the next Read steps past it, so the check below never
            // sees the end tags of child elements.
            while (reader.Read())
            {
                // The first end tag met here is the enclosing group's own, and the loop stops with
                // the reader on it for the caller.
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                // Whitespace, text and unknown elements set nothing. For KeyBinds the reader is
                // still on its start tag, so the group is read by this instance's keyBinds, and
                // the result becomes the new object's bindings.
                if (SetParameter(reader.Name, reader, tmp) == "KeyBinds")
                    tmp.keyBinds = (KeyBindings)keyBinds.ReadConfiguration(reader);
            }
            // Element values are written only into tmp, so the caller must keep the returned
            // object.
            return tmp;
        }
    }
}
