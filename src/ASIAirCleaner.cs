/*
 * Takes a folder path from the command line, checks that it exists, and requires a Yes in a dialog
 * before walking the folder tree and deleting every file that matches *_thn.jpg. Each successful
 * deletion adds to one static counter, which Main reads only after the walk returns and then
 * prints and shows in a closing dialog. Failures on single files or folders are printed and
 * skipped, so the run does not stop.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ASIAirCleaner
{
    class ASIAirCleaner
    {

        /// <summary>
        /// Static so every recursive call adds to one running total; it is never reset, so it
        /// counts one run per process.
        /// </summary>
        private static int deletedFilesCount = 0;

        static void Main(string[] args)
        {
            Console.WriteLine("******* ASIAirCleaner  v1.0.0  *******");

            // Only args[0] is used; any further arguments are ignored.
            if (args.Length == 0)
            {
                Console.WriteLine("Error: Please provide a directory path as the main argument.");
                return;
            }

            string startPath = args[0];

            if (!Directory.Exists(startPath))
            {
                Console.WriteLine($"Error: The directory '{startPath}' does not exist.");
                return;
            }

            // obtaining approval from user
            if (MessageBox.Show("Are you sure you want to delete all _thn.jpg files from this folder and all sub folders?", "ASIAirCleaner", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Any result other than Yes ends the run here, before anything is deleted.
                Console.WriteLine("User canceled ASIAirCleaner.");
                return;
            }



            Console.WriteLine($"Starting recursive deletion of *_thn.jpg files in: {startPath}");
            Console.WriteLine("------------------");

            // Returns only after the whole tree has been visited, so the count printed below is
            // final.
            DeleteThumbnailFiles(startPath);

            Console.WriteLine("------------------");
            Console.WriteLine("Process completed.");
            Console.WriteLine("------------------");
            Console.WriteLine($"Total files deleted: {deletedFilesCount}");

            string completeMessage = $"Deletion of _thn.jpg files Completed.\n\nTotal files deleted: {deletedFilesCount}";
            string caption = "ASIAirCleaner";

            MessageBox.Show(
                completeMessage,          // Message text
                caption,            // Window title
                MessageBoxButtons.OK, // Only show an OK button
                MessageBoxIcon.Information // Show information icon
            );



        }

        /// <summary>
        /// Recursively searches and deletes files ending with '_thn.jpg' in the given directory and its subdirectories.
        /// </summary>
        /// <param name="rootPath">The directory to begin the search.</param>
        private static void DeleteThumbnailFiles(string rootPath)
        {
            // A failure while listing this folder skips it and everything beneath it, but sibling
            // folders still run because each call has its own try.
            try
            {
                // 1. Search and delete files in the current directory (TopDirectoryOnly)
                string[] filesToDelete = Directory.GetFiles(rootPath, "*_thn.jpg", SearchOption.TopDirectoryOnly);

                foreach (string filePath in filesToDelete)
                {
                    // A failed file does not stop the rest and is not counted; for example, 5
                    // matches with 1 locked file adds 4.
                    try
                    {
                        // read-only files will throw an UnauthorizedAccessException when deleted so first change from read-only to read & write
                        File.SetAttributes(filePath, FileAttributes.Normal);

                        File.Delete(filePath);
                        Console.WriteLine($"Deleted: {filePath}");
                        // Reached only if Delete returned without throwing.
                        deletedFilesCount++;
                    }
                    catch (Exception ex)
                    {
                        // This catches errors if a specific file cannot be deleted
                        Console.WriteLine($"Could not delete {filePath}: {ex.Message}");
                    }
                }

                // 2. Recursively process all subdirectories
                string[] subDirectories = Directory.GetDirectories(rootPath);

                // Depth-first: a folder's own files are handled before its subfolders.
                foreach (string subDir in subDirectories)
                {
                    // Recursively call the function for each subdirectory
                    DeleteThumbnailFiles(subDir);
                }
            }
            catch (UnauthorizedAccessException)
            {
                Console.WriteLine($"Access denied to directory: {rootPath}");
            }
            catch (Exception ex)
            {
                // Any other exception raised while listing this folder lands here with its
                // message.
                Console.WriteLine($"Error scanning {rootPath}: {ex.Message}");
            }
        }
        }
}
