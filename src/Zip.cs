/*
 * Wraps SharpZipLib for single-file archives. Compression zips the file at StrPathFichier into a
 * folder named StrElmedor under C:\temp, keeping the file's own name with strExt appended.
 * Decompression extracts an archive into the folder that holds it. Both return true on success and
 * false on any exception instead of throwing.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace public_updater
{
	public class Zip
	{
		private string StrPathFichier;
        private string StrElmedor;
        public Zip(string StrFiles, string StrElmedor)
        {
            StrPathFichier = StrFiles;
            this.StrElmedor = StrElmedor;
        }
        /// <summary>
        /// The level is clamped to 1–9, so 0 becomes 1 and 12 becomes 9.
        /// </summary>
        public bool Compression(int intLvlZip, string strExt)
        {
            bool Result = false;
            try
            {
                string StrPutfile;
                Int32 intBufferSize = 4096;
                byte[] Buffer = new byte[intBufferSize];

                //setup du level de compression
                if (intLvlZip < 1)
                {
                    intLvlZip = 1;
                }
                if (intLvlZip > 9)
                {
                    intLvlZip = 9;
                }
                //setup du nom de l'archive
                StrPutfile = "C:\\temp\\" + StrElmedor + "\\" + System.IO.Path.GetFileName(StrPathFichier) + strExt;

System.Console.WriteLine(StrPutfile);

                //création de l'objet de travail zip
                ZipOutputStream OutZip = new ZipOutputStream(File.Create(StrPutfile));
                //définition du level de compression
                OutZip.SetLevel(intLvlZip);
                FileStream FsIn = File.OpenRead(StrPathFichier);
                //empaquetage du fichier
                ZipEntry ZpEntry = new ZipEntry(System.IO.Path.GetFileName(StrPathFichier));
                OutZip.PutNextEntry(ZpEntry);
                // intBufferSize holds the count from the last read and becomes the next request
                // size. The loop ends when a read returns 0.
                while (intBufferSize > 0)
                {
                    intBufferSize = FsIn.Read(Buffer, 0, intBufferSize);
                    if (intBufferSize > 0)
                    {
                        OutZip.Write(Buffer, 0, intBufferSize);
                    }
                }
                //fermeture des flux et fichiers
                OutZip.Finish();
                OutZip.Close();
                FsIn.Close();
                Result = true;
              	return Result;
            }
            catch
            {
                return Result;
            }
        }
        /// <summary>
        /// The output is one file next to the archive, named after the first entry's path. An
        /// archive with no entries throws on theEntry.Name and returns false.
        /// </summary>
        public Boolean Decompression()
        {
            string Fname;
            int intBufferSize = 4096;
            byte[] data = new byte[4096];
            Boolean Result = false;

            try
            {
                //ouverture du fichier en mode lecture
                ZipInputStream s = new ZipInputStream(File.OpenRead(StrPathFichier));
                //par defaut destination dans le meme repertoire que cible
                ZipEntry theEntry = s.GetNextEntry();

                string dossier = System.IO.Path.GetDirectoryName(StrPathFichier);
                Fname = dossier + "\\" + theEntry.Name;
                // If the first entry's name would resolve outside the archive's folder, nothing is
                // written and false is returned.
                if (!System.IO.Path.GetFullPath(Fname).StartsWith(System.IO.Path.GetFullPath(dossier + "\\"), StringComparison.OrdinalIgnoreCase))
                {
                    s.Close();
                    return Result;
                }
                FileStream FsOut = new FileStream(Fname, FileMode.Create);
                // When the first entry ends, intBufferSize is 0, so every later Read asks for zero
                // bytes. Later entries are stepped over, and only the first entry's data is
                // written.
                while (theEntry != null)
                {
                    //tant que le buffer est suffisant on décomprime
                    intBufferSize = s.Read(data, 0, intBufferSize);
                    if (intBufferSize > 0)
                    {
                        FsOut.Write(data, 0, intBufferSize);
                    }
                    else
                    {
                        theEntry = s.GetNextEntry();
                    }
                }
                //fermeture des handles
                s.Close();
                FsOut.Close();
                Result = true;
                return Result;
            }
            catch
            {
                return Result;
            }
        }
	}
}
