/*
 * Copies a folder tree recursively, and moves one by copying and then deleting. Copy creates the
 * destination, copies each file, then recurses into each subfolder under the same name. Move
 * deletes the source only after Copy returns, so a copy that throws leaves the source in place.
 */
namespace EldeDex.IO
{
    public class Directory
    {
        public static void Copy(string sourceFolder, string destFolder, bool overWrite)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(destFolder))
            {
                System.IO.Directory.CreateDirectory(destFolder);
            }
            
            //copy file
            string[] sourceFiles = System.IO.Directory.GetFiles(sourceFolder);
            foreach (string sourceFile in sourceFiles)
            {
                string destFile = System.IO.Path.GetFileName(sourceFile);
                destFile = System.IO.Path.Combine(destFolder, destFile);
                // With overWrite false, an existing destination file makes File.Copy throw, ending
                // the copy partway.
                System.IO.File.Copy(sourceFile, destFile, overWrite);
            }
            
            //copy Directory
            string[] sourceDirectorys = System.IO.Directory.GetDirectories(sourceFolder);
            foreach (string sourceDirectory in sourceDirectorys)
            {
                string destDirectory = System.IO.Path.GetFileName(sourceDirectory);
                destDirectory = System.IO.Path.Combine(destFolder, destDirectory);
                // Mirrors each subfolder by name, so source\a\b becomes dest\a\b.
                Copy(sourceDirectory, destDirectory, overWrite);
            }
        }

        public static void Move(string sourceFolder, string destFolder, bool overWrite)
        {
            Copy(sourceFolder, destFolder, overWrite);
            // Passing true deletes all subfolders and files as well.
            System.IO.Directory.Delete(sourceFolder, true);
        }
    }
}
