/*
 * Static helpers for files and directories under the process's current working directory. Each
 * call builds a path by starting at "." and appending each directory name, then the file name and
 * extension, with the platform separator. Most public overloads only fill in defaults: an empty
 * directory array, an empty extension, an ending newline or full permission. They then forward to
 * one private shape method that does the work. Writes append through a StreamWriter and can mark
 * the file read-only afterwards. Reads open the file twice, once to count lines and once to read
 * them. No state is shared beyond the two permission constants.
 */
namespace NumberRoute {
	internal class MethodsOfFile {
		/// <summary>
		/// Values for the Permission argument; shapeWriteToNewFile checks only for READ_ONLY, so
		/// any other number leaves the file attributes as they were.
		/// </summary>
		public static readonly int FULL_PERMISSION = 0;
		public static readonly int READ_ONLY       = 1;
		
		//ファイルの個数を返します\\
		public static int countFiles(string[] DirectoryName) {
			// The count comes from GetFileSystemEntries, so subdirectories are counted along with
			// files.
			string[] fileOrDirectoryEntries = getFilesName(DirectoryName);
			return fileOrDirectoryEntries.Length;
		}
		
		//ディレクトリ内のファイル名の配列を返します\\
		public static string[] getFilesName(string[] DirectoryName) {
			// Starting at "." keeps the path relative to the working directory; an empty array
			// checks "." itself, and {"save","data"} becomes "./save/data" where the separator is
			// '/'.
			string readPlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				readPlace = readPlace + System.IO.Path.DirectorySeparatorChar;
				readPlace += DirectoryName[i];
			}
			// GetFileSystemEntries throws if the built directory does not exist, so callers may
			// check existFile(DirectoryName) first.
			string[] fileOrDirectoryEntries = System.IO.Directory.GetFileSystemEntries(readPlace);
			return fileOrDirectoryEntries;
		}
		
		//ファイルが存在するか確認します。拡張子を分けて指定できます（FileNameは拡張子を除く）\\
		public static bool existFile(string[] DirectoryName, string FileName, string FileExtension) {
			return shapeExistFile(DirectoryName, FileName, FileExtension);
		}
		
		//ファイルが存在するか確認します。拡張子を分けて指定できます（FileNameは拡張子を除く）\\
		public static bool existFile(string[] DirectoryName, string FileName) {
			// An empty extension means FileName is used exactly as given, so it may already carry
			// its extension.
			return shapeExistFile(DirectoryName, FileName, "");
		}
		
		//ファイルが存在するか確認します。拡張子を分けて指定できます（FileNameは拡張子を除く）\\
		public static bool existFile(string FileName, string FileExtension) {
			// An empty directory array makes the lookup happen directly in the working directory.
			string[] DirectoryName = {};
			return shapeExistFile(DirectoryName, FileName, FileExtension);
		}
		
		//ディレクトリが存在するか確認します。ここでは空のディレクトリを確認するためDirectoryNameのみを使用します\\
		public static bool existFile(string[] DirectoryName) {
			// Passing "" as FileName makes shapeExistFile skip the file part, so only the
			// directory path is checked.
			return shapeExistFile(DirectoryName, "", "");
		}
		
		//ファイルが存在するか確認します。ここでは空のファイルを確認するためFileNameのみを使用します\\
		public static bool existFile(string FileName) {
			string[] DirectoryName = {};
			return shapeExistFile(DirectoryName, FileName, "");
		}
		
		private static bool shapeExistFile(string[] DirectoryName, string FileName, string FileExtension) {
			string readPlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				readPlace = readPlace + System.IO.Path.DirectorySeparatorChar;
				readPlace += DirectoryName[i];
			}
			// With an empty FileName the extension is dropped too, and the check applies to the
			// directory path alone.
			if (FileName != "") {
				readPlace = readPlace + System.IO.Path.DirectorySeparatorChar;
				readPlace += FileName;
				readPlace += FileExtension;
			}
			// A directory found at the path also counts as existing, so a folder with the file's
			// name returns true.
			if (System.IO.File.Exists(readPlace) || System.IO.Directory.Exists(readPlace)) {
				return true;
			}
			else {
				return false;
			}
		}
		
		//ディレクトリを作成します\\
		public static void createDirectory(string[] DirectoryName) {
			string writePlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
				writePlace += DirectoryName[i];
			}
			// CreateDirectory also creates any missing parent levels, and a directory that already
			// exists is not an error.
			System.IO.Directory.CreateDirectory(writePlace);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しとファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string[] WriteString, bool ChangeLastLine, int Permission) {
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, ChangeLastLine, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しとファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string WriteString, bool ChangeLastLine, int Permission) {
			// The single string is wrapped in a one-element array, so it counts as the last line
			// and follows the ChangeLastLine rule.
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, ChangeLastLine, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しを選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string[] WriteString, bool ChangeLastLine) {
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, ChangeLastLine, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しを選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string WriteString, bool ChangeLastLine) {
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, ChangeLastLine, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありで、ファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string[] WriteString, int Permission) {
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, true, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありで、ファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string WriteString, int Permission) {
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, true, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありです\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string[] WriteString) {
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, true, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありです\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension, string WriteString) {
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, true, FULL_PERMISSION);
		}
		
		//新規のファイルを作成します\\
		public static void writeToNewFile(string[] DirectoryName, string FileName, string FileExtension) {
			// A single empty string with no newline appends nothing, so the net effect is creating
			// the file if it is missing while leaving existing contents intact.
			string[] WriteString = {""};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, false, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しとファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string[] WriteString, bool ChangeLastLine, int Permission) {
			string[] DirectoryName = {};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, ChangeLastLine, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しとファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string WriteString, bool ChangeLastLine, int Permission) {
			string[] DirectoryName = {};
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, ChangeLastLine, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しを選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string[] WriteString, bool ChangeLastLine) {
			string[] DirectoryName = {};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, ChangeLastLine, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端文字列の改行あり無しを選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string WriteString, bool ChangeLastLine) {
			string[] DirectoryName = {};
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, ChangeLastLine, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありで、ファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string[] WriteString, int Permission) {
			string[] DirectoryName = {};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, true, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありで、ファイルの読み込み制限を選べます\\
		public static void writeToNewFile(string FileName, string FileExtension, string WriteString, int Permission) {
			string[] DirectoryName = {};
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, true, Permission);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありです\\
		public static void writeToNewFile(string FileName, string FileExtension, string[] WriteString) {
			string[] DirectoryName = {};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, WriteString, true, FULL_PERMISSION);
		}
		
		//文字列をファイルに追加（ファイルが存在しない場合はこの時に作成します）します。末端の文字列は改行ありです\\
		public static void writeToNewFile(string FileName, string FileExtension, string WriteString) {
			string[] DirectoryName = {};
			string[] writeString = {WriteString};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, true, FULL_PERMISSION);
		}
		
		//新規のファイルを作成します\\
		public static void writeToNewFile(string FileName, string FileExtension) {
			string[] DirectoryName = {};
			string[] writeString = {""};
			shapeWriteToNewFile(DirectoryName, FileName, FileExtension, writeString, false, FULL_PERMISSION);
		}
		
		private static void shapeWriteToNewFile(string[] DirectoryName, string FileName, string FileExtension, string[] WriteString, bool ChangeLastLine, int Permission) {
			string writePlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
				writePlace += DirectoryName[i];
			}
			// Unlike in shapeExistFile, the separator and file name are always appended here, even
			// when FileName is empty.
			writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
			writePlace += FileName;
			writePlace += FileExtension;
			// Opening in append mode keeps existing content and creates a missing file, but the
			// directory must already exist; a file already marked read-only cannot be opened for
			// writing.
			System.IO.StreamWriter writing = new System.IO.StreamWriter(writePlace, true);
			// The loop stops at the first null element, so later ones are dropped: {"a", null,
			// "b"} writes only "a", followed by a newline because "a" is not the array's last
			// element.
			for (int i = 0; i < WriteString.Length && WriteString[i] != null; i++) {
				// Every element before the array's last gets a newline, and the last gets one only
				// if ChangeLastLine is set: {"a","b"} with false writes "a", a newline, then "b".
				if (i < WriteString.Length - 1 || ChangeLastLine) {
					writing.WriteLine(WriteString[i]);
				}
				else {
					writing.Write(WriteString[i]);
				}
			}
			// Closing first flushes the text and releases the file before its attributes are
			// changed.
			writing.Close();
			// The read-only flag is OR-ed in, so the file's other attributes are kept.
			if (Permission == READ_ONLY) {
				System.IO.FileAttributes attributes = System.IO.File.GetAttributes(writePlace);
				attributes |= System.IO.FileAttributes.ReadOnly;
				System.IO.File.SetAttributes(writePlace, attributes);
			}
		}
		
		//既存の空でないディレクトリを消去しようとした時には、Completely変数をtrueにして強制消去指定する必要があります\\
		public static void deleteDirectory(string[] DirectoryName, bool Completely) {
			// Completely is the recursive flag of Directory.Delete; with false, deleting a
			// directory that still holds entries throws.
			shapeDeleteDirectory(DirectoryName, Completely);
		}
		
		//空のディレクトリを消去します\\
		public static void deleteDirectory(string[] DirectoryName) {
			shapeDeleteDirectory(DirectoryName, false);
		}
		
		//既存の空でないディレクトリを消去しようとした時には、Completely変数をtrueにして強制消去指定する必要があります\\
		public static void deleteDirectory(string DirectoryName, bool Completely) {
			// A single name is treated as a one-level path directly under the working directory.
			string[] manyDirectoryName = {DirectoryName};
			shapeDeleteDirectory(manyDirectoryName, Completely);
		}
		
		//空のディレクトリを消去します\\
		public static void deleteDirectory(string DirectoryName) {
			string[] manyDirectoryName = {DirectoryName};
			shapeDeleteDirectory(manyDirectoryName, false);
		}
		
		private static void shapeDeleteDirectory(string[] DirectoryName, bool Completely) {
			string writePlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
				writePlace += DirectoryName[i];
			}
			System.IO.Directory.Delete(writePlace, Completely);
		}
		
		//ファイルを消去します\\
		public static void deleteFile(string[] DirectoryName, string FileName, string FileExtension) {
			shapeDeleteFile(DirectoryName, FileName, FileExtension);
		}
		
		//ファイルを消去します\\
		public static void deleteFile(string FileName, string FileExtension) {
			string[] DirectoryName = {};
			shapeDeleteFile(DirectoryName, FileName, FileExtension);
		}
		
		private static void shapeDeleteFile(string[] DirectoryName, string FileName, string FileExtension) {
			string writePlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
				writePlace += DirectoryName[i];
			}
			writePlace = writePlace + System.IO.Path.DirectorySeparatorChar;
			writePlace += FileName;
			writePlace += FileExtension;
			// File.Delete raises no error when the file is missing, but it still throws if the
			// directory part of the path is missing.
			System.IO.File.Delete(writePlace);
		}
		
		//ReadLine変数の要素の行数からファイルを読み込み、その行数の要素を返します\\
		public static string getLine(string[] DirectoryName, string FileName, string FileExtension, int ReadLine) {
			return shapeGetLine(DirectoryName, FileName, FileExtension, ReadLine);
		}
		
		//ReadLine変数の要素の行数からファイルを読み込み、その行数の要素を返します\\
		public static string getLine(string[] DirectoryName, string FileName, int ReadLine) {
			return shapeGetLine(DirectoryName, FileName, "", ReadLine);
		}
		
		//ReadLine変数の要素の行数からファイルを読み込み、その行数の要素を返します\\
		public static string getLine(string FileName, string FileExtension, int ReadLine) {
			string[] DirectoryName = {};
			return shapeGetLine(DirectoryName, FileName, FileExtension, ReadLine);
		}
		
		//ReadLine変数の要素の行数からファイルを読み込み、その行数の要素を返します\\
		public static string getLine(string FileName, int ReadLine) {
			string[] DirectoryName = {};
			return shapeGetLine(DirectoryName, FileName, "", ReadLine);
		}
		
		/// <summary>
		/// Reads only as many lines as needed and returns the last of them. ReadLine 2 gives index
		/// 1, the second line. For a 3-line file, ReadLine 5 gives index 2, the final line.
		/// ReadLine 0 or below gives the first line, and an empty file gives "".
		/// </summary>
		private static string shapeGetLine(string[] DirectoryName, string FileName, string FileExtension, int ReadLine) {
			string[] readString;
			int lastLine;
			// A count of 0 must not reach shapeGetLines here, because it would read the whole file
			// instead of one line.
			if (ReadLine <= 0) {
				readString = shapeGetLines(DirectoryName, FileName, FileExtension, 1);
			}
			else {
				readString = shapeGetLines(DirectoryName, FileName, FileExtension, ReadLine);
			}
			if (readString.Length == 0) {
				return "";
			}
			// A request beyond the end of the file falls back to the file's final line instead of
			// indexing past the array.
			if (readString.Length < ReadLine) {
				lastLine = readString.Length - 1;
			}else if (ReadLine <= 0) {
				lastLine = 0;
			}else {
				lastLine = ReadLine - 1;
			}
			return readString[lastLine];
		}
		
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string[] DirectoryName, string FileName, string FileExtension, int ReadLineQty) {
			return shapeGetLines(DirectoryName, FileName, FileExtension, ReadLineQty);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string[] DirectoryName, string FileName, string FileExtension) {
			return shapeGetLines(DirectoryName, FileName, FileExtension, 0);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string[] DirectoryName, string FileName, int ReadLineQty) {
			return shapeGetLines(DirectoryName, FileName, "", ReadLineQty);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string[] DirectoryName, string FileName) {
			return shapeGetLines(DirectoryName, FileName, "", 0);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string FileName, string FileExtension, int ReadLineQty) {
			string[] DirectoryName = {};
			return shapeGetLines(DirectoryName, FileName, FileExtension, ReadLineQty);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string FileName, string FileExtension) {
			string[] DirectoryName = {};
			return shapeGetLines(DirectoryName, FileName, FileExtension, 0);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string FileName, int ReadLineQty) {
			string[] DirectoryName = {};
			return shapeGetLines(DirectoryName, FileName, "", ReadLineQty);
		}
		
		//ReadLineQty変数の数だけファイルを読み込み、読み込んだ文字列の配列を返します。ReadLineQty変数が省略された際は、ファイルの最終行まで読み込みます\\
		public static string[] getLines(string FileName) {
			string[] DirectoryName = {};
			return shapeGetLines(DirectoryName, FileName, "", 0);
		}
		
		/// <summary>
		/// Counts the lines in a first pass so the result array can be sized exactly, then reopens
		/// the file and fills the array in a second pass.
		/// </summary>
		private static string[] shapeGetLines(string[] DirectoryName, string FileName, string FileExtension, int ReadLineQty) {
			string readPlace = ".";
			for (int i = 0; i < DirectoryName.Length; i++) {
				readPlace = readPlace + System.IO.Path.DirectorySeparatorChar;
				readPlace += DirectoryName[i];
			}
			readPlace = readPlace + System.IO.Path.DirectorySeparatorChar;
			readPlace += FileName;
			readPlace += FileExtension;
			int lineOfFile = 0;
			System.IO.StreamReader reading = new System.IO.StreamReader(readPlace);
			// A positive ReadLineQty caps the count at that many lines; zero or a negative value
			// counts every line in the file.
			if (0 < ReadLineQty) {
				for (int i = 0; i < ReadLineQty && reading.ReadLine() != null; i++) {
					lineOfFile++;
				}
			}
			else {
				for (int i = 0; reading.ReadLine() != null; i++) {
					lineOfFile++;
				}
			}
			reading.Close();
			// The first reader is already past the counted lines, so a new reader is needed to
			// start again from the top.
			reading = new System.IO.StreamReader(readPlace);
			string[] loadString = new string[lineOfFile];
			for (int i = 0; i < lineOfFile; i++) {
				loadString[i] = reading.ReadLine();
			}
			reading.Close();
			return loadString;
		}
	}
}
