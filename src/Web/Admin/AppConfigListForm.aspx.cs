/*
 * Lists, edits, adds and deletes the appSettings entries of the application's web.config through a
 * GridView. Each handler opens the configuration afresh from Request.ApplicationPath, changes the
 * appSettings section and saves it with WebConfig.Save. It then calls AppSettingList, which
 * rebinds the grid from the saved configuration.
 */
namespace evreTra.Web.Admin
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Linq;
    using evreTra.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;
    using System.Collections.Generic;

    
    public class AppConfigListForm : System.Web.UI.Page
    {
        protected TextBox TextBox_Key;
        protected TextBox TextBox_Value;
        protected Button Button_Add;
        protected GridView GridView_AppSetting;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
                AppSettingList();
        }
        /// <summary>
        /// Reads every key/value element of appSettings and binds them as a list. It is called
        /// after each change and each edit-mode switch, because a new EditIndex only takes effect
        /// when the grid is bound again.
        /// </summary>
        private void AppSettingList()
        {
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)(config.GetSection("appSettings"));
            IEnumerable<System.Configuration.KeyValueConfigurationElement> kvc = appSetting.Settings.Cast<KeyValueConfigurationElement>();
            GridView_AppSetting.DataSource = kvc.ToList();
            GridView_AppSetting.DataBind();
        }

        protected void GridView_AppSetting_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Marks the clicked row for editing and rebinds, so that row renders its edit
            // template.
            GridView_AppSetting.EditIndex = e.NewEditIndex;
            AppSettingList();
        }

        protected void GridView_AppSetting_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // An EditIndex of -1 puts no row in edit mode.
            GridView_AppSetting.EditIndex = -1;
            AppSettingList();
        }

        protected void GridView_AppSetting_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // The key comes from the row's first data key and the new value from the TextBox1
            // control in the edited row. An empty value is ignored, and the row then stays in edit
            // mode.
            string k = GridView_AppSetting.DataKeys[e.RowIndex].Values[0].ToString();
            string v = ((TextBox)(GridView_AppSetting.Rows[e.RowIndex].FindControl("TextBox1"))).Text;
            if (String.IsNullOrEmpty(k) || String.IsNullOrEmpty(v))
                return;
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)(config.GetSection("appSettings"));
            appSetting.Settings[k].Value = v;
            WebConfig.Save(config);
            GridView_AppSetting.EditIndex = -1;
            AppSettingList();
        }

        protected void Button_Add_Click(object sender, EventArgs e)
        {
            string k = TextBox_Key.Text.Trim();
            string v = TextBox_Value.Text.Trim();
            if (String.IsNullOrEmpty(k) || String.IsNullOrEmpty(v))
                return;
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)(config.GetSection("appSettings"));
            // A key that already exists is left unchanged and the inputs keep their text, so
            // adding an existing key has no visible effect.
            if (appSetting.Settings[k] != null)
                return;
            appSetting.Settings.Add(k, v);
            WebConfig.Save(config);
            // The inputs are cleared only after the new entry has been saved.
            TextBox_Key.Text = "";
            TextBox_Value.Text = "";
            AppSettingList();
        }

        protected void GridView_AppSetting_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)(config.GetSection("appSettings"));
            // Removes the entry whose key is the first data key of the clicked row.
            appSetting.Settings.Remove(GridView_AppSetting.DataKeys[e.RowIndex].Values[0].ToString());
            WebConfig.Save(config);
            AppSettingList();
        }


    }
}
