namespace evreTra.Web
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Data.Common;
    using System.Configuration;
    using System.Reflection;
    using System;

    public partial class EvreTraDataClassesDataContext : System.Data.Linq.DataContext
    {
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

                public EvreTraDataClassesDataContext() :
                base(CreateConnection(), mappingSource)
        {
        }

        // The provider that evreTraConnectionString's providerName names: SQL Server, or the stand-in.
        public static DbConnection CreateConnection()
        {
            var setting = ConfigurationManager.ConnectionStrings["evreTraConnectionString"];
            var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            return connection;
        }

        public System.Data.Linq.Table<MelroTec_Article> MelroTec_Articles
        {
            get { return this.GetTable<MelroTec_Article>(); }
        }

        public System.Data.Linq.Table<MelroTec_Category> MelroTec_Categories
        {
            get { return this.GetTable<MelroTec_Category>(); }
        }

        public System.Data.Linq.Table<MelroTec_Comment> MelroTec_Comments
        {
            get { return this.GetTable<MelroTec_Comment>(); }
        }

        public System.Data.Linq.Table<Belnovo_Menu> Belnovo_Menus
        {
            get { return this.GetTable<Belnovo_Menu>(); }
        }

        public System.Data.Linq.Table<Belnovo_Plugin> Belnovo_Plugins
        {
            get { return this.GetTable<Belnovo_Plugin>(); }
        }

        public System.Data.Linq.Table<Belnovo_Stat> Belnovo_Stats
        {
            get { return this.GetTable<Belnovo_Stat>(); }
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="NEWID", IsComposable=true)]
        public System.Guid NEWID()
        {
            return ((System.Guid)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
        }
    }

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MelroTec_Article")]
    public class MelroTec_Article
    {
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
        public string Title { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(200)")]
        public string Keywords { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(500)")]
        public string Description { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
        public string Source { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NText", UpdateCheck=UpdateCheck.Never)]
        public string Content { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Path { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
        public DateTime Date { get; set; }
    }

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MelroTec_Category")]
    public class MelroTec_Category
    {
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Path { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
        public string ListTemplate { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(100)")]
        public string PageTemplate { get; set; }
    }

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Belnovo_Menu")]
    public class Belnovo_Menu
    {
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(200)")]
        public string Url { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
        public int ParentID { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL")]
        public Guid UserID { get; set; }
    }

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Belnovo_Plugin")]
    public class Belnovo_Plugin
    {
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Path { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string DefaultPage { get; set; }
    }

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Belnovo_Stat")]
    public class Belnovo_Stat
    {
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50)")]
        public string IP { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(500)")]
        public string UserAgent { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(500)")]
        public string Page { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(500)")]
        public string Referer { get; set; }

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
        public DateTime LogTime { get; set; }
    }
}
