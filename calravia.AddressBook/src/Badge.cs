using System;
using System.Data;
using System.Windows.Forms;
using calravia.AddressBook.Resources;
using calravia.AddressBook.DB;

namespace calravia.AddressBook
{
    /// <summary>
    /// Classe di tipo Badge che rappresenta un badge
    /// e che mette a disposizione i metodi per effettuare 
    /// confronti di badge, fino ad eventualmente sovrascrivere 
    /// il dato precedente con quello nuovo
    /// </summary>
    public class Badge : DbObject
    {
        /// <summary>
        /// These stay null until the badge has an associated member, and string.Format then prints
        /// them as empty.
        /// </summary>
        string oldSurname;
        string oldName;
        string newSurname;
        string newName;
        /// <summary>
        /// int.MinValue marks a badge type that is missing or not numeric, as in Apt.
        /// </summary>
        int newType = int.MinValue;  //utilizzo il minimo int come errore
        int type = int.MinValue;  //utilizzo il minimo int come errore
        string oldTypeDescr = "";
        string newTypeDescr = "";
        

        /// <summary>
        /// Costruttore di Badge. 
        /// </summary>
        /// <param name="newGuid">la guid del badge</param>
        /// <param name="appDb">l'oggetto di tipo DataSetImpData che rappresenta il dataset dell'applicazione </param>
        /// <param name="upDb">l'oggetto di tipo DataSetImpData che rappresenta il dataset dell'update</param>
        public Badge(string newGuid, DataSetImpData appDb, DataSetImpData upDb, MergeAction currMerge)
            : base(newGuid, appDb, upDb, currMerge)
        {
            //------------Recupero i parametri del nuovo badge--------------------------------
            DataRow[] badges = upDb.ANA_BADGE.Select("ID_BADGE = '" + newGuid + "'");
            // The update database must hold exactly one badge row for this guid; zero or
            // duplicates abort construction.
            if (badges == null || badges.Length != 1)
            {
                string msg = LangRes.err_noBadgeFound1 + newGuid + LangRes.err_itemNotFoundDbUp;
                string[][] errTrace = {
                                          new string[] {"", msg} //sono necessari due paramenti, metterò solo il secondo
                                      };
                DBUtility.WriteLog(null, errTrace);
                throw new Exception(msg);
            }
            // A badge with no type skips the type description and the member lookup, so the prompt
            // shows blanks for both.
            if (badges[0]["ID_TIPO_BADGE"] != DBNull.Value)
            {
                try
                {
                    this.newType = Int32.Parse(badges[0]["ID_TIPO_BADGE"].ToString());

                    // The type filter is numeric and unquoted, unlike the quoted filter Insert
                    // uses for the same column.
                    DataRow[] badgeTypes = upDb.ANA_BADGE_TYPE.Select("ID_TIPO_BADGE = " + newType.ToString());
                    if (badgeTypes != null && badgeTypes.Length != 0)
                    {
                        newTypeDescr = badgeTypes[0]["DESCRI"].ToString();
                    }
                    //-------recupero del nome e cognome del membro a cui è associato il badge----
                    DataRow[] assMemberBadge = upDb.ASS_MEMBER_BADGE.Select("ID_BADGE = '" + newGuid + "'");
                    // Only the first associated member is used when a badge has several
                    // associations.
                    if (assMemberBadge != null && assMemberBadge.Length > 0)
                    {
                        string memberGuid = assMemberBadge[0]["ID_MEMBER"].ToString();
                        DataRow[] members = upDb.ANA_MEMBER.Select("ID_MEMBER = '" + memberGuid + "'");
                        if (members != null && members.Length > 0)
                        {
                            newSurname = members[0]["Surname"].ToString();
                            newName = members[0]["Name"].ToString();
                        }
                    }

                }
                catch (Exception e)
                {
                    // An error in the type or member lookups resets only newType; any names
                    // already read are kept.
                    DBUtility.WriteLog(e);
                    this.newType = int.MinValue;
                }
            }  
        }

        /// <summary>
        /// Controlla se il badge è presente nel DB, se non 
        /// presente dà errore. Se dà errore quindi è uno new
        /// </summary>
        /// <returns>true se presente altrimenti false</returns>
        public override bool IsPresent()
        {
            //cerco se un record con questo ID è già presente
            foreach (DataRow r in appDb.ANA_BADGE.Rows)
            {
                // The guid is compared as exact text, as in Apt.IsPresent.
                if (r["ID_BADGE"].ToString() == this.newGuid)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// La funziona ritorna true se si vuole fare la sostituzione,
        /// false nell'alto caso si mantengono i valori attuali.
        /// Nel caso si voglia applicare la stessa scelta a tutti i record,
        /// questa funzione
        /// metterà a true il parametro passato in input.
        /// Prerequisito è che l'oggetto this heredita i valori dei parametri
        /// dell'elemento già presente nel database
        /// </summary>
        /// <param name="applyToAll">parametro da modificare per impostare una scelta di sostituzione
        /// a tutte le richieste successive</param>
        /// <returns>true se sostituisco false altrimenti</returns>
        public override bool AskReplace(out bool applyToAll)
        {
            //recupero la id_tipo_badge e il type del vecchio 
            FindOldBadgeData();

            //prendo il messaggio per la sostituzione (se ho un parametro anagrafico)
            //formatto il testo
            //---------------------------------
            string msgAsk = string.Format(LangRes.msgBox_replaceBadge, this.newGuid, this.oldTypeDescr, this.oldSurname, this.oldName,
                                                this.newGuid, this.newTypeDescr, this.newSurname, this.newName);
            //---------------------------------
            //Creo e avvio un form con una domanda e 3 pulsanti: sì no, sì a tutti
            AskReplaceForm askForm = new AskReplaceForm(msgAsk, LangRes.msgBox_replace);
            // The dialog is modal; as in Apt, applyToAll is taken whatever the answer was.
            askForm.ShowDialog();

            applyToAll = askForm.IsApplyToAllChecked;

            // Only Yes replaces; any other result keeps the current badge.
            if (askForm.DialogResult == DialogResult.Yes)
            {
                return true;
            }
            return false;


        }

        /// <summary>
        /// Questa funzione serve per recuperare i dati vecchi del badge.
        /// Questi dati servono solo per stampare la domanda di sovrascrittura.
        /// </summary>
        private void FindOldBadgeData()
        {
            //------------Recupero i parametri del vecchio badge--------------------------------
            DataRow[] badges = appDb.ANA_BADGE.Select("ID_BADGE = '" + newGuid + "'");
            // The project database must hold exactly one row for this badge; this runs only for
            // badges found present.
            if (badges == null || badges.Length != 1)
            {
                string msg = LangRes.err_noBadgeFound1 + newGuid + LangRes.err_itemNotFoundDbApp;
                string[][] errTrace = {
                                          new string[] {"", msg} //sono necessari due paramenti, metterò solo il secondo
                                      };
                DBUtility.WriteLog(null, errTrace);
                throw new Exception(msg);
            }
           
                // Unlike the constructor, there is no DBNull check here; a null type gives an
                // empty string, which Parse rejects, so the catch logs it and the old description
                // stays blank.
                try
                {
                    // type is used only to look up the old description shown in the prompt.
                    type = Int32.Parse(badges[0]["ID_TIPO_BADGE"].ToString());

                    DataRow[] badgeTypes = appDb.ANA_BADGE_TYPE.Select("ID_TIPO_BADGE = " + type.ToString());
                    if (badgeTypes != null && badgeTypes.Length != 0)
                    {
                        oldTypeDescr = badgeTypes[0]["DESCRI"].ToString();
                    }
                    //-------recupero del nome e cognome del membro a cui è associato il badge
                    DataRow[] assMemberId = appDb.ASS_MEMBER_BADGE.Select("ID_BADGE= '" + newGuid + "'");
                    if (assMemberId != null && assMemberId.Length > 0)
                    {
                        string memberGuid = assMemberId[0]["ID_MEMBER"].ToString();
                        DataRow[] members = appDb.ANA_MEMBER.Select("ID_MEMBER= '" + memberGuid + "'");
                        if (members != null && members.Length > 0)
                        {
                            oldSurname = members[0]["Surname"].ToString();
                            oldName = members[0]["Name"].ToString();
                        }
                    }
                   
            }
                catch (Exception e)
                {
                    DBUtility.WriteLog(e);
                    type = int.MinValue;
                }

        }

        /// <summary>
        /// Questa funzione cancella il record dal database mantenendo
        /// le strutture dati aggiornate
        /// </summary>
        public override void Delete()
        {
            // 1. cancello le associazioni nel database ASS_MEMBER_BADGE
            DataRow[] newMemberBadges = this.appDb.ASS_MEMBER_BADGE.Select("ID_BADGE='" + this.newGuid + "'");
            // Member links are removed first, then function links, then the badge row itself, so
            // no association is left pointing at a deleted badge.
            foreach (DataRow r in newMemberBadges)
            {
                r.Delete();
            }
            // Accepting changes after each table detaches the deleted rows at once, the same
            // pattern Apt.Delete uses.
            appDb.ASS_MEMBER_BADGE.AcceptChanges();

            // 2. cancella le associazioni tra il badge ed le sue funzioni ASS_BADGE_FUNCTION
            DataRow[] assBadgesFunctions = this.appDb.ASS_BADGE_FUNCTION.Select("ID_BADGE='" + this.newGuid + "'");
            foreach (DataRow r in assBadgesFunctions)
            {
                r.Delete();
            }
            appDb.ASS_BADGE_FUNCTION.AcceptChanges();

            // 3. cancella il badge ANA_BADGE
            DataRow[] newBadgeRow = this.appDb.ANA_BADGE.Select("ID_BADGE='" + this.newGuid + "'");
            foreach (DataRow r in newBadgeRow)
            {
                r.Delete();
            }
            appDb.ANA_BADGE.AcceptChanges(); 
        }

     

        /// <summary>
        /// Questa funzione aggiunge il record del database con valori
        /// specifici della classe AddBook mantenendo le strutture dati aggiornate
        /// </summary>
        public override void Insert()
        {
            // 1. ANA_FUNZIONI: tabella associazioni funzioni (nuove valori)
            DataRow[] assBadgeFunctions = upDb.ASS_BADGE_FUNCTION.Select("ID_BADGE='" + this.newGuid + "'");
            // Each function a badge refers to is made present in the project database before the
            // badge's function links are copied in step 4.
            foreach (DataRow r in assBadgeFunctions)
            {
                DataRow[] functionsFound = appDb.ANA_BADGE_FUNCTION.Select("ID_FUNCTION='" + r["ID_FUNCTION"] + "'");
                if (functionsFound == null || functionsFound.Length == 0)
                { //se non è presnete copio
                    DataRow[] newFunctionRows = upDb.ANA_BADGE_FUNCTION.Select("ID_FUNCTION='" + r["ID_FUNCTION"] + "'");
                    foreach (DataRow fr in newFunctionRows)
                    {
                        Dbutility.CopyRowInsideTable(fr, appDb.ANA_BADGE_FUNCTION);
                    }
                }
                else
                { //se è già presente aggiorno
                    // An existing function keeps its row, and only DESCRI is taken from the update
                    // database.
                    DataRow[] newFunctionRows = upDb.ANA_BADGE_FUNCTION.Select("ID_FUNCTION='" + r["ID_FUNCTION"] + "'");
                    if (newFunctionRows != null && newFunctionRows.Length != 0)
                    {
                        functionsFound[0]["DESCRI"] = newFunctionRows[0]["DESCRI"];
                    }
                }
                // Changes are accepted inside the loop so a function referenced twice is found on
                // the second pass and not copied again.
                appDb.ANA_BADGE_FUNCTION.AcceptChanges();
            }
                        
            //------------------------------------------
            // 2. per tipoBadge ANA_BADGE_TYPE (con genitore this)
                DataRow[] presentBadgeType = appDb.ANA_BADGE_TYPE.Select("ID_TIPO_BADGE='" + this.newType + "'");
                //Se non è presente copio la riga
                if (presentBadgeType == null || presentBadgeType.Length == 0)
                {
                    DataRow[] newBadgeType = upDb.ANA_BADGE_TYPE.Select("ID_TIPO_BADGE='" + this.newType + "'");
                    //--- Copio la riga sopra
                    foreach (DataRow r in newBadgeType)
                    {
                        Dbutility.CopyRowInsideTable(r, appDb.ANA_BADGE_TYPE);
                    }
                }
                else
                { //Se è presente sovrascrivo
                    DataRow[] newBadgeTypes = upDb.ANA_BADGE_TYPE.Select("ID_TIPO_BADGE='" + this.newType + "'");
                    if (newBadgeTypes != null && newBadgeTypes.Length != 0)
                    {
                        // Only the description of an existing badge type is overwritten.
                        presentBadgeType[0]["DESCRI"] = newBadgeTypes[0]["DESCRI"];
                    }
                }              
            appDb.ANA_BADGE_TYPE.AcceptChanges();
            //------------------------------------------
            //3. this ANA_BADGE-------
            DataRow[] newBadge = upDb.ANA_BADGE.Select("ID_BADGE='" + this.newGuid + "'");
            //--- Copio la riga sopra
            foreach (DataRow r in newBadge)
            {
                // The badge is copied without removing an existing row; on replacement Delete must
                // run first, or the project database gets a duplicate guid.
                Dbutility.CopyRowInsideTable(r, appDb.ANA_BADGE);
            }
            appDb.ANA_BADGE.AcceptChanges();
            //------------------------------------------
            // 4. per associazoni functions: tabella ASS_BADGE_FUNCTION (nuovi valori)
            DataRow[] newBadgeFunctions = upDb.ASS_BADGE_FUNCTION.Select("ID_BADGE='" + this.newGuid + "'");
            //--- Copio le righe
            foreach (DataRow r in newBadgeFunctions)
            {
                // The function links are copied after the badge row and the functions they refer
                // to.
                Dbutility.CopyRowInsideTable(r, appDb.ASS_BADGE_FUNCTION);
            }
            appDb.ASS_BADGE_FUNCTION.AcceptChanges();
            //------------------------------------------
            // 5. per associazioni membro badges ASS_MEMBER_BADGE
            DataRow[] newAssMemberBadges = upDb.ASS_MEMBER_BADGE.Select("ID_BADGE='" + this.newGuid + "'");
            //--- Copio le righe
            foreach (DataRow r in newAssMemberBadges)
            {
                // The member links are copied as they are; the members they refer to must already
                // exist in the project database, since they are not copied here.
                Dbutility.CopyRowInsideTable(r, appDb.ASS_MEMBER_BADGE);
            }
            appDb.ASS_MEMBER_BADGE.AcceptChanges();
        }

     
    }
}
