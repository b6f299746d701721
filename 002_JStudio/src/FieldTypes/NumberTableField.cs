/*
 * Turns one numeric column's settings into two text outputs: a MySQL-style column definition and
 * an XML form field element. Both read the same state, so a setter change shows in the next call
 * of either method. That state is the number type, unsigned flag, length and precision, plus the
 * inherited name, label, default, required, read-only and disabled values. The SQL path first
 * turns the default into a DEFAULT clause and then picks a type keyword. The form path picks an
 * int or float filter and builds language keys from the project and table. A nested wrapper pairs
 * a number type with its display text.
 */
using System.Globalization;
using System.Text;

using JStudioBase ;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    class NumberTableField : TableField
    {
        /// <summary>
        /// Integer, SmallInt, TinyInt, MediumInt and BigInt map to whole-number SQL types and the
        /// "int" form filter; Decimal, Double and Float take Length and Precision as a pair and use
        /// "float".
        /// </summary>
        public enum eNumberType
        {
            Integer, Decimal, Double, SmallInt, TinyInt, MediumInt, BigInt, Float,
        }

        eNumberType type;
        public eNumberType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Adds UNSIGNED after the width for the five whole-number types; the Decimal, Float and
        /// Double outputs ignore it.
        /// </summary>
        bool blnUnsigned;
        public bool Unsigned
        {
            get { return blnUnsigned; }
            set { blnUnsigned = value; }
        }
        /// <summary>
        /// Written inside the parentheses after the SQL type name, as the width for whole numbers
        /// or as the first of the pair for Decimal, Float and Double.
        /// </summary>
        int intLength;
        public int Length
        {
            get { return intLength; }
            set { intLength = value; }
        }
        /// <summary>
        /// Second number in the DECIMAL, FLOAT and DOUBLE parentheses; no other output reads it.
        /// </summary>
        int intPrecision;
        public int Precision
        {
            get { return intPrecision; }
            set { intPrecision = value; }
        }

        /// <summary>
        /// Builds the column definition in two passes: the first switch sets the DEFAULT clause
        /// from strDefaultValue, and the second places it, with the width, NOT and UNSIGNED parts,
        /// into the type's format string.
        /// </summary>
        public override string generateFieldSQL()
        {
            string strDefaultString = "";
            switch (type)
            {
                case eNumberType.Integer:
                case eNumberType.SmallInt:
                case eNumberType.TinyInt:
                case eNumberType.MediumInt:
                    int i;
                    // TryParse here uses the current culture and returns false on null, empty or
                    // out-of-range text, so "1.5" or "3000000000" leaves no DEFAULT clause, even
                    // for an unsigned column; writing i back rather than the raw text drops
                    // surrounding spaces.
                    if (!int.TryParse(strDefaultValue, out i))
                        strDefaultString = "";
                    else
                        strDefaultString = "DEFAULT " + i.ToString();
                    break;
                // BigInt parses as long, so defaults up to 9223372036854775807 keep their DEFAULT
                // clause here.
                case eNumberType.BigInt:
                    long l;
                    if (!long.TryParse(strDefaultValue, out l))
                        strDefaultString = "";
                    else
                        strDefaultString = "DEFAULT " + l.ToString();                    
                    break;
                case eNumberType.Float:
                // Decimal, Double and Float all fall here and parse as decimal, with the invariant
                // culture for both parsing and printing, so "1.5" always gives DEFAULT 1.5.
                default:
                    decimal dec;
                    if (!decimal.TryParse(strDefaultValue, NumberStyles.Number, CultureInfo.InvariantCulture, out dec))
                        strDefaultString = "";
                    else
                        strDefaultString = "DEFAULT " + dec.ToString(CultureInfo.InvariantCulture);
                    break;
            }

            // Example: name "qty", TinyInt, Length 3, Required and Unsigned, default "5" gives
            // "`qty` TINYINT(3) UNSIGNED NOT NULL DEFAULT 5"; with Required and Unsigned off, the
            // empty parts leave extra spaces, as in "`qty` TINYINT(3)   NULL ".
            switch (type)
            {
                case eNumberType.TinyInt:
                    return string.Format("`{0}` TINYINT({1}) {4} {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, blnUnsigned ? "UNSIGNED" : "");
                case eNumberType.SmallInt:
                    return string.Format("`{0}` SMALLINT({1}) {4} {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, blnUnsigned ? "UNSIGNED" : "");
                case eNumberType.MediumInt:
                    return string.Format("`{0}` MEDIUMINT({1}) {4} {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, blnUnsigned ? "UNSIGNED" : "");
                case eNumberType.Integer:
                    return string.Format("`{0}` INT({1}) {4} {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, blnUnsigned ? "UNSIGNED" : "");
                case eNumberType.BigInt:
                    return string.Format("`{0}` BIGINT({1}) {4} {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, blnUnsigned ? "UNSIGNED" : "");
                // These three take Precision as the second argument in the parentheses and never
                // write UNSIGNED; Length 10 and Precision 2 give DECIMAL(10, 2).
                case eNumberType.Decimal:
                    return string.Format("`{0}` DECIMAL({1}, {4}) {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, intPrecision);
                case eNumberType.Float:
                    return string.Format("`{0}` FLOAT({1}, {4}) {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, intPrecision);
                case eNumberType.Double:
                    return string.Format("`{0}` DOUBLE({1}, {4}) {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString, intPrecision);
                // Reached only for a value outside the named enum members, which gets a plain INT
                // with no UNSIGNED part.
                default:
                    return string.Format("`{0}` INT({1}) {2} NULL {3}", strFieldName, intLength, blnRequired ? "NOT" : "", strDefaultString);
            }
        }

        /// <summary>
        /// Returns one indented field element as text, always of type "text", with attributes
        /// appended in a fixed order and the last line closing the element.
        /// </summary>
        public override string getXmlFormField(ComponentTable table)
        {

            Project op = Project.Current();
            string strFilter = "float";
            // Float falls to the default branch with Decimal and Double, so only the five
            // whole-number types get "int".
            switch (type)
            {
                case eNumberType.Integer:
                case eNumberType.SmallInt:
                case eNumberType.TinyInt:
                case eNumberType.MediumInt:
                case eNumberType.BigInt:
                    strFilter = "int";
                    break;
                case eNumberType.Decimal:
                case eNumberType.Double:
                default:
                    strFilter = "float";
                    break;
            }

            string strInputClass = "intputbox validate-numeric";
            // The label and description keys share one upper-cased pattern: with component name
            // "shop", list controller "items" and a cleared label "Price", they read
            // COM_SHOP_FORM_ITEMS_PRICE and COM_SHOP_FORM_ITEMS_PRICE_DESC.
            string strLabel = string.Format("COM_{0}_FORM_{1}_{2}", op.getComName().ToUpper() ,table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            string strDesc = string.Format("COM_{0}_FORM_{1}_{2}_DESC", op.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(
@"		<field name=""{0}"" type=""text"" label=""{1}""
			description=""{2}""
",
                strFieldName, strLabel, strDesc
                );

            // The default attribute is always written with the raw text after XML escaping, even
            // when generateFieldSQL dropped it as unparseable.
            sb.AppendFormat(@"			default=""{0}""" + "\n", JStudioBase.Helper.xmlEscape(strDefaultValue));

            if (blnReadOnly)
            {
                sb.Append("\t\t\treadonly=\"true\"\n");
                strInputClass = "readonly";
            }

            // Checked after read-only, so a disabled field ends with an empty class and no class
            // attribute, while any readonly attribute already written stays.
            if (blnDisabled)
            {
                sb.Append("\t\t\tdisabled=\"1\"\n");
                strInputClass = "";
            }
            if (strInputClass != "")
            {
                sb.AppendFormat("\t\t\tclass=\"{0}\"\n", strInputClass);
            }

            // The required attribute follows the same flag that adds NOT NULL in the SQL.
            sb.AppendFormat("\t\t\tfilter=\"{0}\" required=\"{1}\" />\n", strFilter, blnRequired ? "true" : "false");

            return sb.ToString();
        }

        /// <summary>
        /// Pairs an eNumberType with display text; Type is fixed by the constructor and has no
        /// setter.
        /// </summary>
        public class NumberType
        {
            private eNumberType type;
            public NumberType(eNumberType type)
            {
                this.type = type;
            }
            public eNumberType Type
            {
                get { return type; }
            }

            /// <summary>
            /// Maps each member to its ResourceStrings text and returns "Unknown" for a value
            /// outside the enum.
            /// </summary>
            public override string ToString(){
                switch (type)
                {
                    case eNumberType.Integer:
                        return ResourceStrings.NUMBER_TYPE_INTEGER;
                    case eNumberType.Decimal:
                        return ResourceStrings.NUMBER_TYPE_DECIMAL;
                    case eNumberType.Double:
                        return ResourceStrings.NUMBER_TYPE_DOUBLE;
                    case eNumberType.SmallInt:
                        return ResourceStrings.NUMBER_TYPE_SMALL_INT;
                    case eNumberType.TinyInt:
                        return ResourceStrings.NUMBER_TYPE_TINY_INT;
                    case eNumberType.MediumInt:
                        return ResourceStrings.NUMBER_TYPE_MEDIUM_INT;
                    case eNumberType.BigInt:
                        return ResourceStrings.NUMBER_TYPE_BIG_INT;
                    case eNumberType.Float:
                        return ResourceStrings.NUMBER_TYPE_FLOAT;
                    default:
                        return "Unknown";
                }
            }
        }
    }
}
