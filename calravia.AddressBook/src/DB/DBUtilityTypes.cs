/*
 * Plain data carriers for the database layer, with no logic: every property only stores and
 * returns its backing field. One type holds an image record's identifiers, file name and raw
 * bytes. Another holds the fields of one member record. The third pairs a DBUtility.DBType with a
 * WorkerTask so both can be passed around as one object.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.EditControls;

using calravia.AddressBook.Utility;

using log4net;
using log4net.Core;



namespace calravia.AddressBook.DB
{
    /// <summary>
    /// A struct, so assigning or passing it copies the fields. The ImgContent array is still shared
    /// by reference between copies, so changing its bytes through one copy shows in the others.
    /// </summary>
    public struct AptImg { private string aptGuid, imgGuid, imgName;
                           private byte[] imgContent;
                           public string AptGuid { get { return aptGuid; } set { aptGuid = value; } }
                           public string ImgGuid { get { return imgGuid; } set { imgGuid = value; } }
                           public string ImgName { get { return imgName; } set { imgName = value; } }
                           public Byte[] ImgContent { get { return imgContent; } set { imgContent = value;} }
    /// <summary>
    /// The parameter order differs from the field order: the image bytes come third and the name
    /// comes last.
    /// </summary>
    public AptImg (string aptGuid, string imgGuid, byte[] imgContent, string imgName)
    {
        this.aptGuid    = aptGuid;
        this.imgGuid    = imgGuid;
        this.imgContent = imgContent;
        this.imgName    = imgName;
    }
    }

    /// <summary>
    /// The fields are only read or written through the properties. The struct itself applies no
    /// checks or defaults.
    /// </summary>
    public struct StrMember { private string id_member; private int index; private string title, name, surname;
                            private int    id_member_type;
                            /// <summary>
                            /// The trailing underscore is needed because public is a C# keyword and
                            /// cannot be a plain field name.
                            /// </summary>
                            private int    public_;
                            private string note;

                            public string Id_member            { get { return id_member;      } set { id_member = value;      } }
                            public int    Index                { get { return index;          } set { index = value;          } }
                            public string Title                { get { return title;          } set { title = value;          } }
                            public string Name                { get { return name;          } set { name = value;          } }
                            public string Surname            { get { return surname;          } set { surname = value;      } }
                            public int    Id_member_type    { get { return id_member_type; } set { id_member_type = value; } }
                            public int    Public            { get { return public_;        } set { public_ = value;        } }
                            public string Note                { get { return note;          } set { note = value;          } }
                           }
    /// <summary>
    /// The empty constructor leaves both the database type and the task at their default values
    /// until the properties are set.
    /// </summary>
    public class ParToBckWorkerProc
    {
        DBUtility.DBType dbType;
        WorkerTask bckTask;

        public WorkerTask BckTask
        {
            get { return bckTask; }
            set { bckTask = value; }
        }

        public DBUtility.DBType DbType
        {
            get { return dbType; }
            set { dbType = value; }
        }

        public ParToBckWorkerProc()
        {
        }
    }
}
