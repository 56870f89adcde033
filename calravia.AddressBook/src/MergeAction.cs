/*
 * Merges records from an uploaded dataset into the application dataset, handling apartments first,
 * then badges, then members. Each row is wrapped in an Apt, Badge or Member object and passed to
 * AnalyzeObject, which inserts records that are not yet present and asks whether to replace those
 * that are. The answer can be remembered for the rest of a pass through ApplyToAll. The per-type
 * guid lists record each handled object so that it is skipped if it comes up again.
 */
using System;
using System.Collections.Generic;
using calravia.AddressBook.DB;
using System.Data;
using calravia;

namespace calravia.AddressBook
{
	public class MergeAction
	{
		public DBUtility Dbutility {
			get { return dbutility; }
			set { dbutility = value; }
		}
		public enum ApplyToAllMode
		{ NotApplied = 0, DoIt = 1, DontDoIt = 2 };

		/// <summary>
		/// Keyed by NewGuid. Add and AlreadyAnalyzed choose the list by exact runtime type, so an
		/// object of any other type is never recorded and never counts as analyzed.
		/// </summary>
		List<string> aptGuids;
		List<string> memGuids;
		List<string> badGuids;
		DBUtility dbutility;

		/// <summary>
		/// Reset to NotApplied at the start of each per-type pass, so an "apply to all" answer
		/// lasts only for that object type.
		/// </summary>
		public ApplyToAllMode ApplyToAll;

		public MergeAction(DBUtility dbutility)
		{
			aptGuids = new List<string>();
			memGuids = new List<string>();
			badGuids = new List<string>();
			this.dbutility = dbutility;
		}

		public void Add(DbObject tmpObject)
		{
			if (typeof(Apt)==tmpObject.GetType())
			{
				aptGuids.Add(tmpObject.NewGuid);
				return;
			}
			if (typeof(Badge) == tmpObject.GetType())
			{
				badGuids.Add(tmpObject.NewGuid);
				return;
			}
			if (typeof(Member) == tmpObject.GetType())
			{
				memGuids.Add(tmpObject.NewGuid);
				return;
			}
		}

		public bool AlreadyAnalyzed(DbObject tmpObject)
		{
			List<string> targetGuidList=new List<string>();
			if (typeof(Apt) == tmpObject.GetType())
			{
				targetGuidList = aptGuids;
			}
			else if (typeof(Badge) == tmpObject.GetType())
			{
				targetGuidList = badGuids;
			}
			else if (typeof(Member) == tmpObject.GetType())
			{
				targetGuidList = memGuids;
			}
			if (targetGuidList.Contains(tmpObject.NewGuid))
				return true;
			return false;
		}

		public void AnalyzeObjects(DataSetImpData appDb, DataSetImpData upDb)
		{
			AnalyzeApt(appDb, upDb);
			AnalyzeBadge(appDb, upDb);
			AnalyzeMembers(appDb, upDb);
		}

		/// <summary>
		/// Keeps an association row only if its ID_APT (or ID_BADGE) and its ID_MEMBER each match
		/// at least one ANA_ row. Otherwise the row is marked deleted.
		/// </summary>
		public void ClearAssTab(DataSetImpData appDb)
		{
			DataRow[] ana_apt;
			DataRow[] ana_mem;
			foreach (DataRow row in appDb.ASS_MEMBER_APT.Rows)
			{
				ana_apt = appDb.ANA_APT.Select("ID_APT='" + row["ID_APT"].ToString() + "'");
				ana_mem = appDb.ANA_MEMBER.Select("ID_MEMBER='" + row["ID_MEMBER"].ToString() + "'");

				if (ana_apt == null || ana_apt.Length == 0 || ana_mem == null || ana_mem.Length == 0)
				{
					row.Delete();
				}
			}
			// Commits the deletions so the marked rows leave the table and are no longer tracked
			// as pending changes.
			appDb.ASS_MEMBER_APT.AcceptChanges();


			DataRow[] ana_badge;
			foreach (DataRow row in appDb.ASS_MEMBER_BADGE.Rows)
			{
				ana_badge = appDb.ANA_BADGE.Select("ID_BADGE='" + row["ID_BADGE"].ToString() + "'");
				ana_mem = appDb.ANA_MEMBER.Select("ID_MEMBER='" + row["ID_MEMBER"].ToString() + "'");

				if (ana_badge == null || ana_badge.Length == 0 || ana_mem == null || ana_mem.Length == 0)
				{
					row.Delete();
				}
			}
			appDb.ASS_MEMBER_BADGE.AcceptChanges();
		}

	
		/// <summary>
		/// Entrypoint method for the analyzing of all member objects
		/// </summary>
		public void	AnalyzeMembers(DataSetImpData appDb, DataSetImpData upDb)
		{
			AnalyzeMembers(appDb, upDb, false, null);
		}

		/// <summary>
		/// When onlyAdmin is true, a member is analyzed only if its ID_MEMBER equals the Id_member
		/// of some entry in adminMembers, so adminMembers must then be non-null. When it is false,
		/// the list is not read.
		/// </summary>
		public void	AnalyzeMembers(DataSetImpData appDb, DataSetImpData upDb,bool onlyAdmin,List<StrMember> adminMembers)
		{
			ApplyToAll = ApplyToAllMode.NotApplied;
			bool readyForUsage;
			foreach (DataRow row in upDb.ANA_MEMBER.Rows)
			{
				readyForUsage = true;
				if (onlyAdmin)
				{
					StrMember tmpMember = new StrMember();
					tmpMember.Id_member=row["ID_MEMBER"].ToString();
					if(IsInList(adminMembers,tmpMember))
						readyForUsage=true;
					else
						readyForUsage = false;
				}
				if (readyForUsage)
				{
					Member tmpMember = new Member(row["ID_MEMBER"].ToString(), appDb, upDb, this);
					AnalyzeObject(tmpMember);
				}
			}
		}

		private bool IsInList(List<StrMember> tmpMembers, StrMember memberToTest)
		{
			foreach (StrMember curMember in tmpMembers)
			{
				if (memberToTest.Id_member == curMember.Id_member)
					return true;
			}
			return false;
		}

		private void AnalyzeApt(DataSetImpData appDb,DataSetImpData upDb)
		{
			ApplyToAll = ApplyToAllMode.NotApplied;
			Apt tmpObject;
			foreach (DataRow row in upDb.ANA_APT.Rows)
			{
				tmpObject = new Apt(row["ID_APT"].ToString(), appDb, upDb, this);
				AnalyzeObject(tmpObject);
			}
		}

		private void AnalyzeBadge(DataSetImpData appDb, DataSetImpData upDb)
		{
			ApplyToAll = ApplyToAllMode.NotApplied;
			Badge tmpObject;
			foreach (DataRow row in upDb.ANA_BADGE.Rows)
			{
				tmpObject = new Badge(row["ID_BADGE"].ToString(), appDb, upDb, this);
				AnalyzeObject(tmpObject);
			}
		}

		/// <summary>
		/// Replacement is a Delete followed by an Insert. With no stored choice, AskReplace decides
		/// for this object and may set ApplyToAll. For example, answering "no" with apply-to-all
		/// sets DontDoIt, and every later present object in the pass is then left unchanged.
		/// </summary>
		public void AnalyzeObject(DbObject tmpObject)
		{
			if (AlreadyAnalyzed(tmpObject))
				return;
			if (tmpObject.IsPresent())
			{
				bool okToReplace=false;
				if(ApplyToAll==ApplyToAllMode.NotApplied)
				{
					bool applyToAll;
					okToReplace=tmpObject.AskReplace(out applyToAll);
					if(applyToAll)
					{
						if(okToReplace)
							ApplyToAll=ApplyToAllMode.DoIt;
						else
							ApplyToAll=ApplyToAllMode.DontDoIt;
					}
				}
				if(ApplyToAll==ApplyToAllMode.DoIt || (ApplyToAll==ApplyToAllMode.NotApplied && okToReplace==true))
				{
					tmpObject.Delete();
					tmpObject.Insert();
				}
			}
			else
				tmpObject.Insert();
			// Recorded whether the object was inserted, replaced or kept, so later encounters skip
			// it.
			Add(tmpObject);
		}
	}
}
