/*
 * Maps rows of the dbo.MelroTec_Comment table to objects for LINQ to SQL. Each of the four column
 * properties stores into its backing field, but only when the new value differs. It raises
 * PropertyChanging before the store and PropertyChanged, with its own name, after it. This lets a
 * data context that watches these events notice the change.
 */
namespace evreTra.Web
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MelroTec_Comment")]
    public class MelroTec_Comment : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _ID;
        private string _Name;
        private string _Comment;
        private int _Aid;

        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event, so raising that event allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public MelroTec_Comment()
        {
        }

        /// <summary>
        /// ID is the identity primary key that the database generates; AutoSync.OnInsert copies the
        /// new value back into the object after an insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Name is required and is stored as up to 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // String inequality compares text, so assigning an equal string raises no events.
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Comment is required and is stored as up to 400 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
        public string Comment
        {
            get
            {
                return this._Comment;
            }
            set
            {
                if ((this._Comment != value))
                {
                    this.SendPropertyChanging();
                    this._Comment = value;
                    this.SendPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// Aid is a required integer column with no key or generation settings.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Aid", DbType="Int NOT NULL")]
        public int Aid
        {
            get
            {
                return this._Aid;
            }
            set
            {
                if ((this._Aid != value))
                {
                    this.SendPropertyChanging();
                    this._Aid = value;
                    this.SendPropertyChanged("Aid");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new event args that carry the property name on each call, unlike
        /// SendPropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
