using System;
using System.Data;
using System.Windows.Forms;
using calravia.AddressBook.Resources;
using calravia.AddressBook.DB;

namespace calravia.AddressBook
{
    /// <summary>
    /// Classe di tipo Apt che rappresenta un appartamento
    /// e che mette a disposizione i metodi per effettuare 
    /// confronti di appartamenti, fino ad eventualmente sovrascrivere 
    /// il dato precedente con quello nuovo
    /// </summary>
    public class Apt : DbObject
    {
        /// <summary>
        /// long.MinValue marks an address that is absent or unreadable; DBNull leaves this value as
        /// it is, and so does a failed cast.
        /// </summary>
        long newSysAddress = long.MinValue; //utilizzo il minimo long come errore
        long sysAddress = long.MinValue; //utilizzo il minimo long come errore
        /// <summary>
        /// int.MinValue marks a type that is absent or not numeric; Insert then looks up
        /// ID_APT_TYPE with this value and copies nothing when no row matches.
        /// </summary>
        int newType = int.MinValue;  //utilizzo il minimo int come errore
        int type = int.MinValue;  //utilizzo il minimo int come errore
        /// <summary>
        /// These stay empty strings until the constructor or FindOldAptData fills them, so the
        /// replace prompt never receives null.
        /// </summary>
        string newBlock = "";
        string newFloor = "";
        string newApt = "";
        string newDescr = "";
        string block = "";
        string floor = "";
        string apt = "";
        string descr = "";

        /// <summary>
        /// Costruttore di Apt. 
        /// </summary>
        /// <param name="newGuid">la nuova guid dell'oggetto Apt</param>
        /// <param name="appDb">l'oggetto di tipo DataSetImpData che rappresenta il dataset dell'applicazione </param>
        /// <param name="upDb">l'oggetto di tipo DataSetImpData che rappresenta il dataset dell'update</param>
        public Apt(string newGuid, DataSetImpData appDb, DataSetImpData upDb, MergeAction currMerge)
            : base(newGuid, appDb, upDb, currMerge)
        {
            //NB: Questo oggetto non ha discendenti, quindi il le strutture dati della tabella ANA_APT non sono sovrascritte
            //------------Recupero i parametri del nuovo appartamento--------------------------------
            DataRow[] apts = upDb.ANA_APT.Select("ID_APT = '" + newGuid + "'");
            // The update database must hold exactly one row for this guid; no row or a duplicate
            // both abort construction, because later steps read only apts[0].
            if (apts == null || apts.Length != 1)
            {
                string msg = LangRes.err_aptNotFound1 + newGuid + LangRes.err_itemNotFoundDbUp;
                string[][] errTrace = {
                                          new string[] {"", msg} //sono necessari due paramenti, metterò solo il secondo
                                      };
                DBUtility.WriteLog(null, errTrace);
                throw new Exception(msg);
            }
            // DBNull is tested first so that a missing address keeps the long.MinValue marker
            // instead of throwing on the cast.
            if (apts[0]["SysAddr"] != DBNull.Value)
            {
                try
                {
                    // This is a direct unboxing, so the column must hold a boxed long; an int or a
                    // string throws here, and the catch then records the marker.
                    this.newSysAddress = (long)apts[0]["SysAddr"];
                }
                catch (Exception e)
                {
                    DBUtility.WriteLog(e);
                    this.newSysAddress = long.MinValue;
                }
            }
            if (apts[0]["ID_APT_TYPE"] != DBNull.Value)
            {
                try
                {
                    // The value goes through ToString and Parse, so any numeric storage type is
                    // accepted; text that is not numeric falls to the catch and becomes
                    // int.MinValue.
                    this.newType = Int32.Parse(apts[0]["ID_APT_TYPE"].ToString());
                }
                catch (Exception e)
                {
                    DBUtility.WriteLog(e);
                    this.newType = int.MinValue;
                }
            }
            // A DBNull column gives an empty string through ToString, so block, floor, apt and
            // descr are never null.
            newBlock = apts[0]["Block"].ToString();
            newFloor = apts[0]["Floor"].ToString();
            newApt = apts[0]["Apt"].ToString();
            newDescr = apts[0]["Descri"].ToString();
        }

        /// <summary>
        /// Controlla se l'appartamento è presente nel DB, se non 
        /// presente dà errore. Se dà errore quindi è uno new
        /// </summary>
        /// <returns>true se presente altrimenti false</returns>
        public override bool IsPresent()
        {
            //cerco se un record con questo ID è già presente
            foreach (DataRow r in appDb.ANA_APT)
            {
                // The match is an exact, case-sensitive string comparison, so a guid stored in a
                // different case or format counts as not present.
                if (r["ID_APT"].ToString() == this.newGuid)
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
            //recupero la sysaddress e il type del vecchio 
            FindOldAptData();

            //prendo il messaggio per la sostituzione (se ho un parametro anagrafico)
            //formatto il testo
            string msgAsk = string.Empty;
            // The database type decides which prompt text is used: type 3 shows block and floor as
            // well, while types 1 and 2 show only address, apartment and description.
            string dbType = Dbutility.GetDBType();
            //---------------------------------
            switch (dbType)
            {
                case "3":
                    msgAsk = string.Format(LangRes.msgBox_replaceAptFull, this.sysAddress, this.block, this.floor, this.apt, this.descr,
                                    this.newSysAddress, this.newBlock, this.newFloor, this.newApt, this.newDescr);
                    break;
                case "1":
                case "2":
                    msgAsk = string.Format(LangRes.msgBox_replaceAptShort, this.sysAddress, this.apt, this.descr, 
                                    this.newSysAddress, this.newApt, this.newDescr);
                    break;               
                // Any other type leaves msgAsk empty, and the dialog is still shown, with no
                // details.
                default:
                    break;
            }
            //---------------------------------
            //Creo e avvio un form con una domanda e 3 pulsanti: sì no, sì a tutti
            AskReplaceForm askForm = new AskReplaceForm(msgAsk, LangRes.msgBox_replace);
            // The dialog is modal, so the merge waits here for the user's answer.
            askForm.ShowDialog();

            // applyToAll is read whatever button was pressed, so a "No" with the box ticked also
            // applies to every later record.
            applyToAll = askForm.IsApplyToAllChecked;

            // Only Yes means replace; No and closing the dialog both keep the existing record.
            if (askForm.DialogResult == DialogResult.Yes)
            {
                return true;
            }
            return false;


        }

        /// <summary>
        /// Questa funzione serve per recuperare i dati anagrafici vecchi dell'appartamento.
        /// Questi dati servono solo per stampare la domanda di sovrascrittura.
        /// </summary>
        private void FindOldAptData()
        {
            //NB: Questo oggetto non ha discendenti, quindi il le strutture dati della tabella ANA_APT non sono sovrascritte
            //------------Recupero i parametri del vecchio appartamento--------------------------------
            DataRow[] apts = appDb.ANA_APT.Select("ID_APT = '" + newGuid + "'");
            // The project database must also hold exactly one row for this guid; AskReplace is
            // only meaningful after IsPresent has returned true.
            if (apts == null || apts.Length != 1)
            {
                string msg = LangRes.err_aptNotFound1 + newGuid + LangRes.err_itemNotFoundDbApp;
                string[][] errTrace = {
                                          new string[] {"", msg} //sono necessari due paramenti, metterò solo il secondo
                                      };
                DBUtility.WriteLog(null, errTrace);
                throw new Exception(msg);
            }
            if (apts[0]["SysAddr"] != DBNull.Value)
            {
                try
                {
                    // The same unboxing rule as in the constructor applies: only a stored long is
                    // read, and anything else leaves long.MinValue.
                    this.sysAddress = (long)apts[0]["SysAddr"];
                }
                catch (Exception e)
                {
                    DBUtility.WriteLog(e);
                    this.sysAddress = long.MinValue;
                }
            }
            if (apts[0]["ID_APT_TYPE"] != DBNull.Value)
            {
                try
                {
                    this.type = Int32.Parse(apts[0]["ID_APT_TYPE"].ToString());
                }
                catch (Exception e)
                {
                    DBUtility.WriteLog(e);
                    this.type = int.MinValue;
                }
            }
            // These old values feed only the prompt text and are never written back.
            block = apts[0]["Block"].ToString();
            floor = apts[0]["Floor"].ToString();
            apt = apts[0]["Apt"].ToString();
            descr = apts[0]["Descri"].ToString();
        }

        /// <summary>
        /// Questa funzione cancella il record dal database mantenendo
        /// le strutture dati aggiornate
        /// </summary>
        public override void Delete()
        {
            // per ogni record di assAptImg nel Delta con ID_APT=this --> Delete()
            DataRow[] assAptImgs = this.appDb.LOCAL_ASS_APT_IMG.Select("ID_APT='" + this.newGuid + "'");
            // Dependent rows, image links and member links, are removed before the apartment row
            // so no association is left pointing at a deleted apartment.
            foreach(DataRow r in assAptImgs)
            {
                r.Delete();
            }
            // AcceptChanges right after Delete detaches the rows for good, so they are no longer
            // tracked as deleted rows a later update could write out.
            appDb.LOCAL_ASS_APT_IMG.AcceptChanges();

            // per ogni record di assMemberApt nel Delta con ID_APT=this --> Delete()
            DataRow[] asMemberApts = this.appDb.ASS_MEMBER_APT.Select("ID_APT='" + this.newGuid + "'");
            foreach (DataRow r in asMemberApts)
            {
                r.Delete();
            }
            appDb.ASS_MEMBER_APT.AcceptChanges();

            // this.Delete()
            DataRow[] aptRow = this.appDb.ANA_APT.Select("ID_APT='" + this.newGuid + "'");
            foreach (DataRow r in aptRow)
            {
                r.Delete();
            }
            appDb.ANA_APT.AcceptChanges(); 
        }

     

        /// <summary>
        /// Questa funzione aggiunge il record del database con valori
        /// specifici della classe AddBook mantenendo le strutture dati aggiornate
        /// </summary>
        public override void Insert()
        {
            // per assImgApt LOCAL_ASS_APT_IMG (con parent=this)
            DataRow[] newAssAptImgs = upDb.LOCAL_ASS_APT_IMG.Select("ID_APT='" + this.newGuid + "'");
            // Each image an apartment link refers to is made present in the project database
            // before the link itself is copied, so the link never refers to a missing image.
            foreach (DataRow r in newAssAptImgs)
            {
                //prima di copiare questa assAptImg però controllo se l'immagine è già presente nel DB...
                DataRow[] presentImageRow = appDb.ANA_IMG.Select("ID_IMG='" + r["ID_IMG"] + "'");
                //Se non è presente copio la riga
                if (presentImageRow == null || presentImageRow.Length == 0)
                { 
                    DataRow[] newImageRow = upDb.ANA_IMG.Select("ID_IMG='" + r["ID_IMG"] + "'");
                    //--- Copio la riga sopra
                    foreach (DataRow nr in newImageRow)
                    {
                        // An image missing from the update database as well copies nothing here,
                        // but the link to it is still copied further down.
                        Dbutility.CopyRowInsideTable(nr, appDb.ANA_IMG);
                    }
                }
                else
                { //Se è presente sovrascrivo i dati
                    DataRow[] newImageRows = upDb.ANA_IMG.Select("ID_IMG='" + r["ID_IMG"] + "'");
                    if (newImageRows != null && newImageRows.Length != 0)
                    {
                        // On an existing image only DESCRI is refreshed; its other columns keep
                        // the project values.
                        presentImageRow[0]["DESCRI"] = newImageRows[0]["DESCRI"];
                    }
                }
                // Changes are accepted after each link, so a later Select sees the image that was
                // just copied and does not copy it twice.
                appDb.ANA_IMG.AcceptChanges();
            }
            //------------------------------------------
            // per tipoApt ANA_APT_TYPE (con genitore this)
            DataRow[] presentAptTypes = appDb.ANA_APT_TYPE.Select("ID_APT_TYPE='" + this.newType.ToString() + "'");
            //Se non è presente copio la riga
            if (presentAptTypes == null || presentAptTypes.Length == 0)
            {
                DataRow[] newAptType = upDb.ANA_APT_TYPE.Select("ID_APT_TYPE='" + this.newType.ToString() + "'");
                //--- Copio la riga sopra
                foreach (DataRow nr in newAptType)
                {
                    Dbutility.CopyRowInsideTable(nr, appDb.ANA_APT_TYPE);
                }
            }
            else //Se è presente sovrascrivo
            {
                DataRow[] newAptTypes = upDb.ANA_APT_TYPE.Select("ID_APT_TYPE='" + this.newType.ToString() + "'");
                if (newAptTypes != null && newAptTypes.Length != 0)
                {
                    // Only the description of an existing apartment type is overwritten.
                    presentAptTypes[0]["DESCRI"] = newAptTypes[0]["DESCRI"];
                }
            }
            appDb.ANA_APT_TYPE.AcceptChanges();
            //------------------------------------------
            // per block ANA_DESCRI_BLOCK (con genitore this)
            DataRow[] presentDescBlock = appDb.ANA_DESCRI_BLOCK.Select("Block='" + this.newBlock + "'");

            //Se non è presente copio la riga
            if (presentDescBlock == null || presentDescBlock.Length == 0)
            {
                DataRow[] newDescBlock = upDb.ANA_DESCRI_BLOCK.Select("Block='" + this.newBlock.ToString() + "'");
                //--- Copio la riga sopra
                foreach (DataRow nr in newDescBlock)
                {
                    Dbutility.CopyRowInsideTable(nr, appDb.ANA_DESCRI_BLOCK);
                }
            }
            else //Se è presente sovrascrivo
            {
                DataRow[] newDescBlocks = upDb.ANA_DESCRI_BLOCK.Select("Block='" + this.newBlock.ToString() + "'");
                if (newDescBlocks != null && newDescBlocks.Length != 0)
                {
                    presentDescBlock[0]["Descri"] = newDescBlocks[0]["Descri"];
                }
            }
            appDb.ANA_DESCRI_BLOCK.AcceptChanges();
            //------------------------------------------
            // per block/floor ANA_DESCRI_BLOCK_FLOOR (con genitore this)
            DataSetImpData.ANA_DESCRI_BLOCK_FLOORDataTable dbF = appDb.ANA_DESCRI_BLOCK_FLOOR;
            // Floor descriptions are keyed by both block and floor, so the same floor number in
            // two blocks gives two separate rows.
            DataRow[] presentDescBlockFloor = dbF.Select("Block='" + this.newBlock + "' AND Floor='" 
                                                + this.newFloor + "'");

            //Se non è presente copio la riga
            if (presentDescBlockFloor == null || presentDescBlockFloor.Length == 0)
            {
                DataSetImpData.ANA_DESCRI_BLOCK_FLOORDataTable dbU = upDb.ANA_DESCRI_BLOCK_FLOOR;
                DataRow[] newDescBlockFloor = dbU.Select("Block='" + this.newBlock.ToString() + "' AND Floor='"
                                                + this.newFloor + "'");
                //--- Copio la riga sopra
                foreach (DataRow nr in newDescBlockFloor)
                {
                    Dbutility.CopyRowInsideTable(nr, appDb.ANA_DESCRI_BLOCK_FLOOR);
                }
            }
            else //Se è presente sovrascrivo
            {
                DataSetImpData.ANA_DESCRI_BLOCK_FLOORDataTable dbU = upDb.ANA_DESCRI_BLOCK_FLOOR;
                DataRow[] newDescBlockFloors = dbU.Select("Block='" + this.newBlock.ToString() + "' AND Floor='"
                                                + this.newFloor + "'");
                if (newDescBlockFloors != null && newDescBlockFloors.Length != 0)
                {
                    presentDescBlockFloor[0]["Descri"] = newDescBlockFloors[0]["Descri"];
                }
            }
            appDb.ANA_DESCRI_BLOCK_FLOOR.AcceptChanges();
            //------------------------------------------
            // this ANA_APT-------
            DataRow[] newApt = upDb.ANA_APT.Select("ID_APT='" + this.newGuid + "'");
            //--- Copio la riga sopra
            foreach (DataRow r in newApt)
            {
                // No existing row is removed here; a replacement relies on Delete having run
                // first, or the guid appears twice and the constructor rule of one row per guid
                // fails on the next merge.
                Dbutility.CopyRowInsideTable(r, appDb.ANA_APT);
            }
            appDb.ANA_APT.AcceptChanges();
            //------------------------------------------
            // per associazoni apt-img LOCAL_ASS_APT_IMG
            DataRow[] newAssAptImg = upDb.LOCAL_ASS_APT_IMG.Select("ID_APT='" + this.newGuid + "'");
            //--- Copio le righe
            foreach (DataRow r in newAssAptImg)
            {
                Dbutility.CopyRowInsideTable(r, appDb.LOCAL_ASS_APT_IMG);
            }
            appDb.LOCAL_ASS_APT_IMG.AcceptChanges();
            //------------------------------------------
            // per associazioni membro appartamento ASS_MEMBER_APT
            DataRow[] newAssMemberApt = upDb.ASS_MEMBER_APT.Select("ID_APT='" + this.newGuid + "'");
            //--- Copio le righe
            foreach (DataRow r in newAssMemberApt)
            {
                Dbutility.CopyRowInsideTable(r, appDb.ASS_MEMBER_APT);
            }
            appDb.ASS_MEMBER_APT.AcceptChanges();
        }
    }
}
