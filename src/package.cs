/*
 * Holds one package record: an id, image and download URLs, author, type, version, description, an
 * integer note, a map name and a new flag. All are set by the constructor and read through get
 * methods. ToString renders the record as a single tab-separated line, using the language setting
 * and localized labels from Public.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace public_updater
{
    public class package
    {
        private int id;
        private string urlImageMini;
        private string urlImage;
        private string auteur;
        private string type;
        private int version;
        private string description;
        private string urlDownload;
        private int note;
        private string nomMap;
        /// <summary>
        /// Decides which tag, if any, ToString puts before the rest of the line.
        /// </summary>
        private Boolean nouveau;

        public package(int id, string urlImageMini, string urlImage, string auteur, string type, int version, string description, string urlDownload, int note, string nomMap, Boolean nouveau)
        {
            this.id = id;
            this.urlImageMini = urlImageMini;
            this.urlImage = urlImage;
            this.auteur = auteur;
            this.type = type;
            this.version = version;
            this.description = description;
            this.urlDownload = urlDownload;
            this.note = note;
            this.nomMap = nomMap;
            this.nouveau = nouveau;
        }

        /// <summary>
        /// The line starts with a prefix chosen by nouveau and Public.langue. The French tag is
        /// followed by one tab, while the English tag and the untagged case are followed by two.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            if (nouveau)
            {
                // Any language value other than exactly "fr" gets the English tag, since this
                // comparison is case-sensitive.
                if (Public.langue.Equals("fr"))
                {
                    result = result + "[NOUVEAU]" + "\t";
                }
                else
                {
                    result = result + "[ NEW ]" + "\t\t";
                }
            }
            else
            {
                result = result + "\t\t";
            }

            // Each label comes from Public.rechercheLang. With note 4 and nomMap "X", this appends
            // the NoteCom label, " 4", a tab, the NomCom label and " X".
            result = result + Public.rechercheLang("NoteCom") + " " + this.note + "\t" + Public.rechercheLang("NomCom") + " " + this.nomMap;

            return result;
        }

        /// <summary>
        /// Neither id nor nouveau has a set method, so both keep their constructor values.
        /// </summary>
        public int getId() { return id; }
        public string getUrlImageMini() { return urlImageMini; }
        public string getUrlImage() { return urlImage; }
        public string getAuteur() { return auteur; }
        public string getType() { return type; }
        public int getVersion() { return version; }
        public string getDescription() { return description; }
        public string getUrlDownload() { return urlDownload; }
        public int getNote() { return note; }
        public string getNomMap() { return nomMap; }
        public Boolean getNouveau() { return nouveau; }

        public void setUrlImageMini(string donnee) { urlImageMini = donnee; }
        public void setUrlImage(string donnee) { urlImage = donnee; }
        public void setAuteur(string donnee) { auteur = donnee; }
        public void setType(string donnee) { type = donnee; }
        public void setVersion(int donnee) { version = donnee; }
        public void setDescription(string donnee) { description = donnee; }
        public void setUrlDownload(string donnee) { urlDownload = donnee; }
        public void setNote(int donnee) { note = donnee; }
        public void setNomMap(string donnee) { nomMap = donnee; }
    }
}
