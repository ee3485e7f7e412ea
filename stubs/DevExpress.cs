// Stand-in for the DevExpress ASP.NET controls, which no package registry serves: only what the page
// and AspxHelper use, built on System.Web's own controls (the callback panel on ASP.NET's client callbacks).
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses
{
    public class CallbackEventArgsBase : EventArgs
    {
        public CallbackEventArgsBase(string parameter) { Parameter = parameter; }
        public string Parameter { get; private set; }
    }

    public delegate void CallbackEventHandlerBase(object source, CallbackEventArgsBase e);
}

namespace DevExpress.Web.ASPxEditors
{
    public class ListEditItem
    {
        readonly string text;
        readonly object value;

        public ListEditItem(string text, object value) { this.text = text; this.value = value; }

        public static implicit operator ListItem(ListEditItem item) { return new ListItem(item.text, Convert.ToString(item.value)); }
    }

    public class ASPxComboBox : DropDownList
    {
        public string TextField { get { return DataTextField; } set { DataTextField = value; } }
        public string ValueField { get { return DataValueField; } set { DataValueField = value; } }
    }

    public class ASPxDateEdit : TextBox
    {
        /// <summary>
        /// Value returns the text as yyyy-MM-dd, not a DateTime as in DevExpress. Setting it drops
        /// the time of day.
        /// </summary>
        public object Value { get { return Text; } set { Text = Convert.ToDateTime(value).ToString("yyyy-MM-dd"); } }
        public DateTime Date { set { Value = value; } }
    }
}

namespace DevExpress.Web.ASPxCallbackPanel
{
    using DevExpress.Web.ASPxClasses;

    // Its client object (named as its ClientID) has PerformCallback(arg); when the answer comes, the
    // JSProperties set by the Callback event are copied onto it and the EndCallback function gets it.
    public class ASPxCallbackPanel : Panel, ICallbackEventHandler
    {
        public readonly Dictionary<string, object> JSProperties = new Dictionary<string, object>();
        public event CallbackEventHandlerBase Callback;
        public string EndCallback { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string end = "function (r) { var p = JSON.parse(r); for (var k in p) " + ClientID + "[k] = p[k]; " + EndCallback + "(" + ClientID + "); }";
            Page.ClientScript.RegisterStartupScript(GetType(), ClientID, "var " + ClientID + " = { PerformCallback: function (arg) { "
                + "__theFormPostData = ''; WebForm_InitCallback(); "
                + Page.ClientScript.GetCallbackEventReference(this, "arg", end, "null") + "; } };", true);
        }

        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) { Callback(this, new CallbackEventArgsBase(eventArgument)); }

        string ICallbackEventHandler.GetCallbackResult() { return new JavaScriptSerializer().Serialize(JSProperties); }
    }
}
