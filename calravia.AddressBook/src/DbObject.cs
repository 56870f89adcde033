/*
 * Abstract base for a record that a merge takes from the upload dataset (upDb) into the
 * application dataset (appDb), keyed by a GUID string. Subclasses decide whether the record
 * already exists, ask whether to replace it, delete it from appDb and insert it from upDb.
 */
using calravia.AddressBook.Resources;
using calravia.AddressBook.DB;
using calravia.AddressBook.Utility;

namespace calravia.AddressBook
{
    public abstract class DbObject
    {
        public abstract bool IsPresent();
        public abstract bool AskReplace(out bool applyToAll);
        public abstract void Delete();
        public abstract void Insert();

        protected string newGuid;

        protected DataSetImpData appDb;
        protected DataSetImpData upDb;
        protected MergeAction currMerge;

        private DBUtility dbutility;

        public string NewGuid
        {
            get { return newGuid; }
            set { newGuid = value; }
        }

        protected DBUtility Dbutility
        {
            get { return dbutility; }
            set { dbutility = value; }
        }

        public DbObject(string newGuid)
        {
            this.newGuid = newGuid;
        }

        public DbObject(string newGuid, DataSetImpData appDb, DataSetImpData upDb, MergeAction currMerge)
        {
            this.newGuid = newGuid;
            this.appDb = appDb;
            this.upDb = upDb;
            this.currMerge = currMerge;
            // Subclasses copy rows through this DBUtility, which is taken from the MergeAction, so
            // the single-argument constructor leaves it null.
            this.dbutility = currMerge.Dbutility;
        }
    }
}
