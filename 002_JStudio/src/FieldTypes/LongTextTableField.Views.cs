/*
 * Holds the view-generation part of LongTextTableField: the column expression for view queries, an
 * edit-link snippet, and the edit-form and full-form markup. Both forms print the field's label
 * and input through $this->form. Two enums, stored in enumTextType and enumHyperLink, choose the
 * text handling and link visibility, and two private helpers turn them into attribute fragments.
 */
namespace JStudio.FieldTypes
{
    using JStudioBase;
    using JStudioBase.FieldTypes;
    using System;
    using System.Text;

    internal partial class LongTextTableField : TableField
    {
        public enum eLongTextType { Plain, HTML, NewLineToBreak, NewLineToParagraph }

        public enum eLinkType { VisibleWhenNotEmpty, AlwaysInvisible, AlwaysVisible }

        private eLongTextType enumTextType;
        private eLinkType enumHyperLink;

        public override string generateFieldSQLinView(ComponentTable table)
        {
            // With table alias a and field body this yields a.body AS  followed by
            // getCamelCaseName(), with two spaces after AS.
            return string.Format("{2}.{0} AS  {1}", this.strFieldName, this.getCamelCaseName(), table.getAliasName());
        }

        public override string getEditLinksView(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("\t\t<a id=\"{0}\">{1}.php</a>\n", table.ViewsAlias, this.getCamelCaseName());
            return builder.ToString();
        }

        public override string getFormField(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\t\t\t\t<div class=\"control-group\">\n");
            builder.AppendFormat("\t\t\t\t\t<div class=\"control-label\"><?php echo $this->form->getLabel('{0}'); ?></div>\n", this.strFieldName, Helper.xmlEscape(this.strLabel));
            builder.AppendFormat("\t\t\t\t\t<div class=\"controls\"><?php echo $this->form->getInput('{0}'); ?></div>\n", this.strFieldName);
            builder.Append("\t\t\t\t</div>\n");
            return builder.ToString();
        }

        private string generateEditorTypeStatement()
        {
            // blnUseHTMLEditor is checked first and takes precedence over enumTextType. Only when
            // it is false does the text type choose the fragment, and Plain gives an empty string.
            if (this.blnUseHTMLEditor)
            {
                return "\r\n\t\t\teditor=\"";
            }
            if (this.enumTextType == eLongTextType.Plain)
            {
                return "";
            }
            if (this.enumTextType == eLongTextType.HTML)
            {
                return "\r\n\t\t\teditor=\"";
            }
            if (this.enumTextType == eLongTextType.NewLineToBreak)
            {
                return "\r\n\t\t\teditor=\\\"";
            }
            if (this.enumTextType == eLongTextType.NewLineToParagraph)
            {
                return "\r\n\t\t\teditor=\\\"";
            }
            return "";
        }

        private string generateLinkTypeStatement()
        {
            // VisibleWhenNotEmpty and AlwaysVisible produce the same link attribute; a value
            // outside the three listed gives an empty string.
            if (this.enumHyperLink == eLinkType.VisibleWhenNotEmpty)
            {
                return "\r\n\t\t\tlink=\"url\"";
            }
            if (this.enumHyperLink == eLinkType.AlwaysInvisible)
            {
                return "\r\n\t\t\tI";
            }
            if (this.enumHyperLink == eLinkType.AlwaysVisible)
            {
                return "\r\n\t\t\tlink=\"url\"";
            }
            return "";
        }

        public override string getFullForm(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\t\t\t\t<div class=\"control-group\">\n");
            builder.AppendFormat("\t\t\t\t\t<div class=\"control-label\"><?php echo $this->form->getLabel('{0}'); ?></div>\n", this.strFieldName, Helper.xmlEscape(this.strLabel));
            builder.AppendFormat("\t\t\t\t\t<div class=\"controls\"><?php echo $this->form->getInput('{0}'); ?></div>\n", this.strFieldName);
            builder.Append("\t\t\t\t</div>\n");
            return builder.ToString();
        }

        public override eListPosition getListPosition(ComponentTable table)
        {
            // Long text columns are always centred in the generated list, whatever the table.
            return eListPosition.Center;
        }
    }
}
