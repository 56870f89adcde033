/*
 * Member merges one ANA_MEMBER row, matched on ID_MEMBER, from upDb into appDb. The constructor
 * reads the upload name, surname and member type and fails unless exactly one upload row matches.
 * IsPresent looks for the GUID in appDb, and AskReplace shows old and new names side by side.
 * Delete clears the member and its badge and apartment links from appDb. Insert first passes
 * linked Apt and Badge objects to the MergeAction, then copies the member type, the member row and
 * any missing links. Each table is committed with AcceptChanges right after it changes.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using calravia.AddressBook.Resources;
using calravia.AddressBook.DB;
using calravia.AddressBook.Utility;

namespace calravia.AddressBook
{
    public class Member : DbObject
    {
        private string name;            // this is needed only if replacing a member
        private string surname;         // this is needed only if replacing a member

        private string newName;         // this must be saved in constructor
        private string newSurname;      // this must be saved in constructor
        /// <summary>
        /// Stays -1 when the upload row has a DBNull ID_MEMBER_TYPE, and becomes int.MinValue when
        /// the value cannot be parsed; either value then goes into the ANA_MEMBER_TYPE filters in
        /// Insert.
        /// </summary>
        private int newMemberType = -1;

        public Member(string newGuid, DataSetImpData appDb, DataSetImpData upDb, MergeAction currMerge)
            : base(newGuid, appDb, upDb, currMerge)
        {
            // Zero or several matching rows are logged and raised as an exception, so no Member
            // exists without its upload data.
            DataRow[] dr = upDb.ANA_MEMBER.Select("ID_MEMBER = '" + newGuid + "'");
            if (dr == null || dr.Length != 1)
            {
                string errMsg = LangRes.err_noMemberFound + newGuid + LangRes.err_itemNotFoundDbUp;
                String[][] logErr = new String[1][];
                logErr[0] = new String[] { errMsg, "" };
                DBUtility.WriteLog(null, logErr);
                throw new Exception(errMsg);
            }

            newName = dr[0]["Name"].ToString();
            newSurname = dr[0]["Surname"].ToString();

            if (dr[0]["ID_MEMBER_TYPE"] != DBNull.Value)
            {
                try
                {
                    newMemberType = int.Parse(dr[0]["ID_MEMBER_TYPE"].ToString());
                }
                catch (Exception exc)
                {
                    DBUtility.WriteLog(exc, new String[0][]);
                    newMemberType = int.MinValue;
                }
            }
        }

        /// <summary>
        /// Compares the string form of every ID_MEMBER to the GUID with ordinal, case-sensitive
        /// equality, stopping at the first match.
        /// </summary>
        public override bool IsPresent()
        {
            foreach (DataRow dr in appDb.ANA_MEMBER.Rows)
            {
                if (dr["ID_MEMBER"].ToString() == newGuid)
                {
                    return true;
                }
            }

            return false;
        }

        public override bool AskReplace(out bool applyToAll)
        {
            // The old name and surname must be loaded from appDb before the question text is
            // built.
            FindOldMemberData();

            AskReplaceForm ask = new AskReplaceForm(LangRes.msgBox_replaceMember1 + name + " " + surname + LangRes.msgBox_replaceMember2 + newName + " " + newSurname + " ?", LangRes.msgBox_replace);
            ask.ShowDialog();
            // The apply-to-all flag is returned whatever the answer, and only a Yes result counts
            // as replacing.
            applyToAll = ask.IsApplyToAllChecked;

            if (ask.DialogResult == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        private void FindOldMemberData()
        {
            // Same exactly-one-row check as the constructor, but against appDb, and it throws on
            // failure.
            DataRow[] dr = appDb.ANA_MEMBER.Select("ID_MEMBER = '" + newGuid + "'");
            if (dr == null || dr.Length != 1)
            {
                string errMsg = LangRes.err_noMemberFound + newGuid + LangRes.err_itemNotFoundDbApp;
                String[][] logErr = new String[1][];
                logErr[0] = new String[] { errMsg, "" };
                DBUtility.WriteLog(null, logErr);
                throw new Exception(errMsg);
            }

            name = dr[0]["Name"].ToString();
            surname = dr[0]["Surname"].ToString();
        }

        // THIS IS CALLED ON APP DB
        public override void Delete()
        {
            // AcceptChanges after each Delete removes the marked rows from the table. Later Select
            // calls and a following Insert of the same GUID therefore no longer see them.
            DataRow[] tmp = appDb.ASS_MEMBER_BADGE.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                dr.Delete();
            }

            appDb.ASS_MEMBER_BADGE.AcceptChanges();

            tmp = appDb.ASS_MEMBER_APT.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                dr.Delete();
            }

            appDb.ASS_MEMBER_APT.AcceptChanges();

            tmp = appDb.ANA_MEMBER.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                dr.Delete();
            }

            appDb.ANA_MEMBER.AcceptChanges();
        }

        // THIS IS CALLED ON UP DB
        public override void Insert()
        {
            // Linked apartments and badges are handed to the MergeAction before the member row is
            // copied.
            DataRow[] tmp = upDb.ASS_MEMBER_APT.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                Apt depObj = new Apt(dr["ID_APT"].ToString(), appDb, upDb, currMerge);
                currMerge.AnalyzeObject(depObj);
        }

            tmp = upDb.ASS_MEMBER_BADGE.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                Badge depObj = new Badge(dr["ID_BADGE"].ToString(), appDb, upDb, currMerge);
                currMerge.AnalyzeObject(depObj);
            }

            // A member type missing from appDb is copied whole from upDb. One already present only
            // takes the upload DESCRI. For example, if type 3 is in both, only its description
            // changes.
            DataRow[] dest = appDb.ANA_MEMBER_TYPE.Select("ID_MEMBER_TYPE='" + newMemberType + "'");

            if (dest == null || dest.Length == 0)
            {
                DataRow[] src = upDb.ANA_MEMBER_TYPE.Select("ID_MEMBER_TYPE='" + newMemberType + "'");
                foreach (DataRow dr in src)
                {
                    Dbutility.CopyRowInsideTable(dr, appDb.ANA_MEMBER_TYPE);
                }
            }
            else
            {
                DataRow[] src = upDb.ANA_MEMBER_TYPE.Select("ID_MEMBER_TYPE='" + newMemberType + "'");
                if (src != null && src.Length > 0)
                {
                    dest[0]["DESCRI"] = src[0]["DESCRI"];
                }
            }

            appDb.ANA_MEMBER_TYPE.AcceptChanges();

            tmp = upDb.ANA_MEMBER.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                Dbutility.CopyRowInsideTable(dr, appDb.ANA_MEMBER);
            }

            appDb.ANA_MEMBER.AcceptChanges();

            tmp = upDb.ASS_MEMBER_BADGE.Select("ID_MEMBER='" + newGuid + "'");
            DataRow[] dest1;
            foreach (DataRow dr in tmp)
            {
                // A link row is copied only when appDb lacks the same badge and member pair. If
                // upDb links badges B1 and B2 and appDb already has B1, only B2 is added.
                dest1 = appDb.ASS_MEMBER_BADGE.Select("ID_BADGE='" + dr["ID_BADGE"] + "' AND ID_MEMBER='" + newGuid + "'");
                if (dest1 == null || dest1.Length == 0)
                {
                    Dbutility.CopyRowInsideTable(dr, appDb.ASS_MEMBER_BADGE);
                }
            }

            appDb.ASS_MEMBER_BADGE.AcceptChanges();

            tmp = upDb.ASS_MEMBER_APT.Select("ID_MEMBER='" + newGuid + "'");
            foreach (DataRow dr in tmp)
            {
                // Same pair check for apartment links, keyed on ID_APT and ID_MEMBER.
                dest1 = appDb.ASS_MEMBER_APT.Select("ID_APT='" + dr["ID_APT"] + "' AND ID_MEMBER='" + newGuid + "'");
                if (dest1 == null || dest1.Length == 0)
                {
                    Dbutility.CopyRowInsideTable(dr, appDb.ASS_MEMBER_APT);
                }
            }

            appDb.ASS_MEMBER_APT.AcceptChanges();
        }
    }
}
