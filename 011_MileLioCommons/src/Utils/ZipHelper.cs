using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Utils
{
    public static class ZipHelper
    {
        /// <summary>
        /// Comprime la lista de archivos utilizando un stream.
        /// </summary>
        /// <param name="outPathname"></param>
        /// <param name="files"></param>
        public static void CreateZip(string outPathname, List<string> files)
        {
            using (FileStream fs = File.Create(outPathname))
            {
                var stream = new ZipOutputStream(fs);
                //0 y -1 no comprimen (velocidad) NOTA: en pruebas reales el tiempo es casi el mismo, e incluso en algunos casos el tamaño final es mayor comprimiendo que sin comprimir, pero el estandar es 9 y así lo dejaré.
                stream.SetLevel(9);

                foreach (string file in files)
                {
                    string entryName = ZipEntry.CleanName(file);
                    ZipEntry entry = new ZipEntry(entryName);
                    entry.DateTime = DateTime.Now;
                    // With Zip64 off, each entry is limited to the classic zip size limits.
                    stream.UseZip64 = UseZip64.Off;
                    stream.PutNextEntry(entry);
                    byte[] buffer = new byte[4096];
                    using (FileStream fileStream = File.OpenRead(file))
                    {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(fileStream, stream, buffer);
                    }
                    stream.CloseEntry();
                }
                // Close then also closes fs, and the outer using disposes an already closed
                // stream, which is allowed.
                stream.IsStreamOwner = true; // False stops the Close also Closing the underlying stream NOTA: este proyecto debe ser del target framework 4.5.1 o superior.
                stream.Close();
            }
        }

        public static void DecompressFile(string zipFileName, string targetDir)
        {
            //NOTE: OVERWRITE :(
            var fastZip = new FastZip();
            // A null filter extracts every entry. A missing zip file throws with its name.
            string fileFilter = null;
            if (File.Exists(zipFileName))
                fastZip.ExtractZip(zipFileName, targetDir, fileFilter);
            else
                throw new Exception("No se econtró el archivo {0}".FormatString(zipFileName));
        }
    }
}
