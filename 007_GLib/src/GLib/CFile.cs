/*
 * Keeps one write stream open on a file it creates, and offers static helpers that read, write,
 * move, test for and delete files and whole folder trees. Start stores the file name and folder,
 * then opens the stream. WriteFile calls add text or raw bytes, and each call flushes at once.
 * CloseStreamWriter or Destroy closes the stream, after which Start can open another file. Text
 * and bytes go through the same FileStream, so pending text is flushed before bytes are written.
 * Errors in the open and in the static read and write helpers are logged through TRACE and come
 * back as false or a plain return.
 */
using System;
using System.IO;
using System.Collections;

namespace GLib
{
    public class CFile
    {
        private string m_fileName = "";
        private string m_filePath = "";

        private FileStream m_fileStream = null;
        private StreamWriter m_streamWriter = null;

        /// <summary>
        /// Holds the result of the last Start call.
        /// </summary>
        private bool fileExists = false;

        public CFile()
        {
        }

        public bool Start(string fileName, string filePath)
        { 
            m_fileName = fileName;
            m_filePath = filePath;

            // Returns false if a stream is still open from an earlier Start, because
            // OpenStreamWriter opens only while m_fileStream is null. The new name and folder are
            // stored either way.
            fileExists = OpenStreamWriter();
            
            return fileExists;
        }

        public void WriteFile(string info)
        {
            // Does nothing until Start has opened the stream. The flush after each write pushes
            // the text through to the file right away.
            if (m_fileStream != null)
            {
                m_streamWriter.Write(info);
                m_streamWriter.Flush();
            }
        }

        public void WriteFile(byte[] info)
        {
            if (m_fileStream != null)
            {
                // Pending text is flushed first, so bytes written straight to the FileStream land
                // after it and not before it.
                m_streamWriter.Flush();
                m_fileStream.Write(info, 0, info.Length);
                m_fileStream.Flush();
            }
        }

        public bool OpenStreamWriter()
        {
            try
            {
                if (m_fileStream == null)
                {

                    if (!Directory.Exists(m_filePath))
                    {
                        Directory.CreateDirectory(m_filePath);
                    }

                    // FileMode.Create empties any existing file of that name. FileShare.ReadWrite
                    // lets other code read and write the file while this stream is open. The last
                    // argument sets a 128-byte buffer.
                    m_fileStream = new FileStream(m_filePath + "//" + m_fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 128);
                    m_streamWriter = new StreamWriter(m_fileStream);
                        
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failure to create the folder or the file is logged and gives false, with no
                // stream kept.
                TRACE.ErrorLn(ex.ToString());
            }
            return false;
        }

        public void Destroy()
        {
            this.CloseStreamWriter();
        }

        public void CloseStreamWriter()
        {
            if (m_fileStream != null)
            {
                m_streamWriter.Close(); m_streamWriter.Dispose();
                m_fileStream.Close(); m_fileStream.Dispose();
                // Clearing the field turns WriteFile into a no-op and lets a later Start open a
                // new file.
                m_fileStream = null;
            }
        }

        private ArrayList LoadFile(string path, string name)
        {
            string sLine = "";
            ArrayList arrText = new ArrayList();
            StreamReader objReader = null;

            try
            {
                objReader = File.OpenText(path + "//" + name);
            }
            catch (Exception)
            {
                // A missing or unreadable file gives null, not an empty list. Otherwise each line
                // of the file becomes one entry.
                return null;
            }

            while ((sLine = objReader.ReadLine()) != null)
            {
                arrText.Add(sLine);
            }

            objReader.Close();
            objReader.Dispose();

            return arrText;
        }

        public string GetTextInfo()
        {
            string textContent = "";
            return textContent;
        }

        public void DeleteFile(string path, string name)
        {
            File.Delete(path + "//" + name);
        }

        public static void WriteAllBytes(string file, byte[] data, int offset = 0, int length = -1)
        {
            // Example: 10 bytes of data with offset 4 and length -1 writes 6 bytes, starting at
            // index 4.
            if (length == -1)
                length = data.Length - offset;

            FileStream fileStream = null;
            BinaryWriter binaryWriter = null;
            try
            {
                // FileMode.Create replaces any existing file. Failures are only logged as
                // warnings, so the caller gets no sign that the write failed.
                fileStream = new FileStream(file, FileMode.Create);
                binaryWriter = new BinaryWriter(fileStream);
                binaryWriter.Write(data, offset, length);
                binaryWriter.Flush();
            }
            catch (Exception e)
            {
                TRACE.WarningLn(e.ToString());
            }
            finally
            {
                if (binaryWriter != null)
                    binaryWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        public static bool ReadAllBytes(string file, out byte[] data)
        {
            bool bResult = true;
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                FileInfo fileInfo = new FileInfo(file);
                // A missing file returns false with data set to null, and no stream is opened.
                if (!fileInfo.Exists)
                {
                    data = null;
                    return false;
                }

                fileStream = new FileStream(file, FileMode.Open);
                binaryReader = new BinaryReader(fileStream);

                // The whole file is read in one call, with its length cast to int.
                data = binaryReader.ReadBytes((int)fileStream.Length);
            }
            catch (Exception e)
            {
                TRACE.WarningLn(e.ToString());
                data = null;
                bResult = false;
            }
            finally
            {
                if (binaryReader != null)
                    binaryReader.Close();

                if (fileStream != null)
                    fileStream.Close();
            }

            return bResult;
        }

        public static void Move(string sourceFileName, string destFileName)
        {
            byte[] pData;
            // Copy, then delete, so the source is removed only after it was read and written;
            // a failed write keeps the source.
            if (ReadAllBytes(sourceFileName, out pData))
            {
                try
                {
                    // File.WriteAllBytes throws on failure, while this class's WriteAllBytes does
                    // not. The catch relies on that throw to return early and keep the source
                    // file.
                    File.WriteAllBytes(destFileName, pData);
                }
                catch (Exception e)
                {
                    TRACE.WarningLn(e.ToString());
                    return;
                }
                // The delete is outside the try, so an exception here reaches the caller even
                // though the copy already exists.
                File.Delete(sourceFileName);
            }
        }
        public static bool Exists(string path)
        {
            FileInfo fi = new FileInfo(path);
            if (!fi.Exists)
            {
                return false;
            }
            return true;
        }

        public static void Delete(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// 递归遍历文件夹，进行删除
        /// </summary>
        /// <param name="path"></param>
        public static bool DeleteFiles(string path)
        {
            // Deletes the files at this level, recurses into subfolders, and then removes the
            // folder itself. It returns false if the path is missing or if any step throws.
            if (!Directory.Exists(path))
            {
                TRACE.WarningLn("Path is not Existed!");
                return false;
            }
            DirectoryInfo fatherPath = new DirectoryInfo(path);
            FileInfo[] fileArray = fatherPath.GetFiles();
            try
            {
                foreach (FileInfo file in fileArray)
                {
                    File.Delete(file.FullName);
                }

                if (fatherPath.GetDirectories().Length > 0)
                {
                    foreach (DirectoryInfo son in fatherPath.GetDirectories())
                    {
                        // A subfolder whose name contains "$" or "Boot" is skipped and left in
                        // place. The non-recursive Directory.Delete below then throws on the
                        // non-empty folder, and the call returns false.
                        if (!son.ToString().Contains("$") && !son.ToString().Contains("Boot"))
                        {
                            // The recursive result is ignored. A failure deeper down shows up only
                            // when this level's Directory.Delete throws on what is left.
                            CFile.DeleteFiles(fatherPath.ToString() + "\\" + son.ToString());
                        }
                    }
                }
                // An exception anywhere stops the walk part way, and the deletions already made
                // stay done.
                Directory.Delete(path);
                return true;
            }
            catch (Exception)
            {
                TRACE.ErrorLn("Delete Failed!");
                return false;
            }
        }
    }
}
