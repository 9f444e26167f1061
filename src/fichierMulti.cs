using System;

namespace public_updater
{
    /// <summary>
    /// One file of a multiplayer update, as listed by the server's getFichiers: its folder under
    /// the SourceMod folder, its name, size in bytes, MD5 and the update number that brought it.
    /// </summary>
    public class fichierMulti
    {
        private string repertoire;
        private string nom;
        private int taille;
        private string MD5;
        private int versFich;

        public fichierMulti(string repertoire, string nom, int taille, string MD5, int versFich)
        {
            this.repertoire = repertoire;
            this.nom = nom;
            this.taille = taille;
            this.MD5 = MD5;
            this.versFich = versFich;
        }

        public string getRepertoire() { return repertoire; }
        public string getNom() { return nom; }
        public int getTaille() { return taille; }
        public string getMD5() { return MD5; }
        public int getVersion() { return versFich; }
    }
}
