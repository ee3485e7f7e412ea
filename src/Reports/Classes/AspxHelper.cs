/*
 * Fills combo boxes: one overload only empties the items; the other binds a table's text and value
 * columns, then picks an entry by index.
 */
using System.Data;
using DevExpress.Web.ASPxEditors;

public class AspxHelper
{
    public void Bind_Combo(ASPxComboBox combo)
    {
        combo.Items.Clear();
    }

    public void Bind_Combo(ASPxComboBox combo, DataTable table, string textField, string valueField, int selectedIndex)
    {
        combo.TextField = textField;
        combo.ValueField = valueField;
        combo.DataSource = table;
        combo.DataBind();
        combo.SelectedIndex = selectedIndex;
    }
}
