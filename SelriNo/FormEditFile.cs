/*
 * Shows the contents of one archive as a browsable folder list and extracts either the selected
 * entries or the whole archive into a chosen folder. The constructor only stores the archive path
 * in exd. The Load handler fetches the entry list through DealArchive, builds a TreeNode tree from
 * the backslash-separated names with AppendNode, and shows the root with ShowList. Each list row's
 * Tag points back to its tree node, and that node's Tag holds the entry's tagFileData; the
 * comparer, double-click navigation and extraction all follow this chain. Folder entries are
 * marked by a leading ">" in their stored name and in their node text.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;

using FileArchive;

using Microsoft.Win32;

namespace SelriNo
{
	public class FormEditFile : System.Windows.Forms.Form
	{
        /// <summary>
        /// Number of file entries, not folders, read at load; the status line shows it for every
        /// folder, not just the one on screen.
        /// </summary>
        public int fcount;
        /// <summary>
        /// Carries the archive path, its state and the full entry list between DealArchive calls;
        /// the destination is written into it just before extraction.
        /// </summary>
        public ExpandData exd;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.TextBox textFolder;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Button buttonExpandAll;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnBefore;
        private System.Windows.Forms.ColumnHeader columnAfter;
        private System.Windows.Forms.ColumnHeader columnAttr;
        private System.Windows.Forms.ColumnHeader columnCreate;
        private System.Windows.Forms.ColumnHeader columnWrite;
        private System.Windows.Forms.ColumnHeader columnAccess;
        private System.Windows.Forms.CheckBox checkFolder;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Button buttonExpand;

        /// <summary>
        /// Root of the entry tree; its children are the archive's top-level entries.
        /// </summary>
        private TreeNode tnode;
        /// <summary>
        /// Node whose children are listed now; ".." goes to its parent, and extraction with folder
        /// creation on adds this node's own entry.
        /// </summary>
        private TreeNode nownode;
        /// <summary>
        /// Small icons for the list: indexes 0, 1 and 2 are the folder, program and document images
        /// added at load, and icons read from the registry are appended after them.
        /// </summary>
        private ImageList imageList;
        /// <summary>
        /// Maps an extension such as ".txt" to its icon's index in imageList, so each extension's
        /// icon is extracted only once.
        /// </summary>
        private Hashtable  imagepos;

        /// <summary>
        /// Static, so the last sorted column and direction persist across instances of the form;
        /// the constructor resets the column but not the direction.
        /// </summary>
        private static int lastcolumn;
        private static SortOrder order;

        //====================================
        // Folder or Exe Icon Extract
        //====================================
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        private static extern int ExtractIconEx(
            [MarshalAs(UnmanagedType.LPTStr)] string lpszFile,	/* pointer to filename */
            int nIconIndex,	/* offset of first icon to extract */
            IntPtr[] phIconLarge,	/* pointer to large icon handle array */
            IntPtr[] phIconSmall,	/* pointer to small icon handle array */
            int nIcons	/* number of icons to extract */
            );

        //--------------------
        // Icon Dispose
        //--------------------
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// openpath is only stored here; the archive itself is read when the form loads.
        /// </summary>
        public FormEditFile(string openpath)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            this.Text = Localize.LoadString("ArchiveFileEdit");
            labelFolder.Text = Localize.LoadString("ExpandFolder");
            buttonExpand.Text = Localize.LoadString("Expand");
            buttonExpandAll.Text = Localize.LoadString("ExpandAll");
            columnName.Text = Localize.LoadString("FilaName");
            columnBefore.Text = Localize.LoadString("SizeBefore");
            columnAfter.Text = Localize.LoadString("SizeAfter");
            columnAttr.Text = Localize.LoadString("FileAttribute");
            columnCreate.Text = Localize.LoadString("DateCreate");
            columnWrite.Text = Localize.LoadString("DateWrite");
            columnAccess.Text = Localize.LoadString("DateAccess");
            checkFolder.Text = Localize.LoadString("CreateFolder");

            // Default container in important document folder?
            // 
            textFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (textFolder.Text.EndsWith("\\") == false)
            {
                textFolder.Text += "\\";
            }

            imageList = new ImageList();
            imageList.ImageSize = new Size(16,16);
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            imagepos = new Hashtable();

            lastcolumn = -1;

            exd = new ExpandData();
            exd.openpath = openpath;
        }

        /// <summary>
        /// A node counts as a folder only when it carries an entry whose name starts with "&gt;";
        /// intermediate nodes created without an entry of their own have a null Tag and give false.
        /// </summary>
        private bool IsFolder(TreeNode node)
        {
            object d = node.Tag;
            if (d == null)
            {
                return false;
            }
            return ((tagFileData)d).filename.StartsWith(">");
        }

        /// <summary>
        /// Places one entry by recursing one path part per tree level; the root is level 0, so
        /// strs[node.Level] names the child to find or create. Nodes use the bare name as key, and
        /// folder nodes use "&gt;" plus the name as text. Example: the folder "&gt;a\b" gives strs
        /// {"a","b"}; "&gt;a" is found or added at level 1, then "&gt;b" at level 2, and because 2
        /// equals the part count, the entry is attached there.
        /// </summary>
        private void AppendNode(TreeNode node, string[] strs, tagFileData fd, bool bFolder)
        {
            // Stops the recursion once every path part has been used.
            if (node.Level >= strs.Length)
            {
                return;
            }

            if (bFolder)
            {
                // find folder name
                // 
                TreeNode[] ftnode = node.Nodes.Find(strs[node.Level],false);
                if (ftnode.Length == 0)
                {
                    node = node.Nodes.Add(strs[node.Level],">" + strs[node.Level]);
                }
                else
                {
                    // both folder & file? -> select folder
                    // 
                    bool bOK = false;
                    // Only a node that already carries a folder entry is reused here. A node
                    // created earlier as a bare intermediate folder does not match, so a second
                    // node with the same key is added.
                    foreach (TreeNode tn in ftnode)
                    {
                        if (IsFolder(tn))
                        {
                            node = tn;
                            bOK = true;
                            break;
                        }                      
                    }
                    if (bOK == false)
                    {
                        node = node.Nodes.Add(strs[node.Level],">" + strs[node.Level]);
                    }
                }

                // .. is a file that contain folder path
                // 
                if (node.Level == strs.Length)
                {
                    // Only the deepest folder node gets the entry; the intermediate folders it
                    // passed through stay without one.
                    node.Tag = fd;
                }

                AppendNode(node,strs,fd,bFolder);
            }
            else
            {
                // last ... is filename
                // 
                if (node.Level == strs.Length - 1)
                {
                    // A file node's text has no ">" mark, which is how ShowList and the
                    // double-click handler tell it apart from a folder.
                    node = node.Nodes.Add(strs[node.Level],strs[node.Level]);
                    node.Tag = fd;             
                    return;
                }

                // A file's parent folders must already be folder nodes carrying their entries, so
                // each folder entry must be appended before the files inside it. When no such
                // folder is found, the file is not added to the tree.
                bool bOK = false;
                TreeNode[] ftnode = node.Nodes.Find(strs[node.Level],false);
                foreach (TreeNode tn in ftnode)
                {
                    if (IsFolder(tn))
                    {
                        node = tn;
                        bOK = true;
                        break;
                    }                      
                }
                if (bOK)
                {
                    AppendNode(node,strs,fd,bFolder);
                }
            }
        }

        /// <summary>
        /// Gets the small-icon index for an extension by following HKEY_CLASSES_ROOT from the
        /// extension key to its class name, and from there to that class's DefaultIcon value.
        /// Successful lookups are cached in imagepos. Every failed step returns index 2, the
        /// document image, without caching, so that extension is looked up again next time.
        /// </summary>
        private int GetExtensionImageIndex(string ext)
        {
            // すでに取得しているイメージならば、そのインデックスを返す
            // 
		    object index = imagepos[ext];
            if (index != null)
            {
    		    return (int)index;
            }

            //拡張子に関連づけられたプログラムのパスを調べる
		    RegistryKey key = Registry.ClassesRoot.OpenSubKey(ext);
            if (key == null)
            {
                return 2;  // doc_s empty icon
            }

		    string s = (string)key.GetValue("");
		    key.Close();
            if (s == null)
            {
                return 2;  // doc_s empty icon
            }

		    key = Registry.ClassesRoot.OpenSubKey(s);
            if (key == null)
            {
                return 2;  // doc_s empty icon
            }

		    RegistryKey def = key.OpenSubKey("DefaultIcon");
		    key.Close();
            if (def == null)
            {
                return 2;  // doc_s empty icon
            }

            bool bOK = false;
            string appInfo = (string)def.GetValue("");

            if (appInfo != null)
            {
		        int idx = 0;
                // The DefaultIcon value is a path optionally followed by a comma and an icon
                // index; for example, "app.dll,3" gives "app.dll" and 3, while a value without a
                // comma keeps index 0.
                string[] fileIndex = appInfo.Split(',');
                string filename = fileIndex[0].Trim();  // パスの取得
			    filename = filename.Trim('\"');
                if (fileIndex.Length > 1)
                {
				    idx = int.Parse(fileIndex[1].Trim());  // デフォルトインデックスの取得
                }

			    IntPtr[] hIcon = new IntPtr[1];
			    // Passing null for the large array requests the small icon only; the return value
			    // is the number of icons obtained, so 0 means nothing was extracted.
			    int num = ExtractIconEx(
                    filename,	/* pointer to filename */
				    idx,	/* offset of first icon to extract */
				    null,	/* pointer to large icon handle array */
				    hIcon,	/* pointer to small icon handle array */
				    1	/* number of icons to extract */
				    );
                if (num > 0)
                {
				    Icon ico = Icon.FromHandle(hIcon[0]);

	                imageList.Images.Add(ico);
			        // The icon was just appended, so its index is the last position in the list.
			        imagepos[ext] = imageList.Images.Count - 1;

                    // The handle is released only after the icon has been added to the image list.
                    DestroyIcon(hIcon[0]);
                    bOK = true;
                }
            }

            def.Close();

            if (bOK)
            {
                return imageList.Images.Count - 1;
            }

            return 2;  // doc_s empty icon
        }

        /// <summary>
        /// Reads the entry list before anything is shown. The form closes itself when the archive
        /// cannot be read, when its state has setting set, or when it holds no entries.
        /// </summary>
        private void FormEditFile_Load(object sender, EventArgs e)
        {
            if (!DealArchive.GetArchiveState(this,exd.openpath,ref exd.ars,ref exd.filedata))
            {
                Close();
                return;
            }

            if (exd.ars.setting || exd.filedata == null || exd.filedata.Count == 0)
            {
                // 
                // set EXE no show file
                // × exe & apl version 2
                //      open file buiid setting -> no show file list
                // 
                DealArchive.ShowInfo("NoShowFile");
                Close();
                return;
            }

            tnode = new TreeNode();

            // create tree data
            // 
            fcount = 0;
            foreach (tagFileData fd in exd.filedata)
            {
                // Entry names are backslash-separated paths, and only the first part carries the
                // ">" folder mark. The mark is stripped here so the parts match tree keys; for
                // example, ">a\b" becomes {"a","b"}.
                string[] strs = fd.filename.Split(new Char [] {'\\'});
                bool bFolder;
                if (strs[0].StartsWith(">"))
                {
                    strs[0] = strs[0].Substring(1);
                    bFolder = true;
                }
                else
                {
                    fcount++;
                    bFolder = false;
                }

                // AppendNode depends on each folder entry arriving before the entries inside it.
                AppendNode(tnode,strs,fd,bFolder);
            }
            
            // sort data tree
            // 
            listFiles.ListViewItemSorter = new ListViewItemComparer(0, SortOrder.Ascending);
            listFiles.Sort();

            //exeファイルや、folder を特別扱いできるようにしておく
		    imageList.Images.Add(Properties.Resources.Folder);
            // These three images must be added in this order and before ShowList, because folder,
            // program and document rows use the fixed indexes 0, 1 and 2, and registry icons are
            // appended after them.
            imageList.Images.Add(Properties.Resources.app_s);
            imageList.Images.Add(Properties.Resources.doc_s);

            listFiles.SmallImageList = imageList;

		    ShowList(tnode);

            return;
        }

        /// <summary>
        /// ノードの階層を返す
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetLevelData(TreeNode node)
        {
		    // Builds a path by walking from node up to the root, prepending each node's text with
		    // every ">" removed and a backslash added. For example, node ">b" under ">a" gives
		    // "a\b\", preceded by the root's own text and a backslash.
		    StringBuilder sb = new StringBuilder();

		    do
		    {
			    sb.Insert(0,node.Text.Replace(">","") + "\\");

                node = node.Parent;
            } while (node != null);

            return sb.ToString();
        }

        /// <summary>
        /// ノード内容を listbox に表示
        /// </summary>
        /// <param name="node"></param>
        private void ShowList(TreeNode node)
        {
            // Rebuilds the rows from the direct children of node and records that node in nownode,
            // so navigation and extraction act on the folder on screen.
            listFiles.Items.Clear();

            // filename and folder
            // 
            nownode = node;
		    string path = "";
            // The status line shows the folder's own path before the file count; for example,
            // ">a\b" becomes "a\b\ ". The root has no entry and shows only the count.
            if (nownode.Tag != null)
            {
                path = ((tagFileData)nownode.Tag).filename;
                if (path.StartsWith(">"))
                {
                    path = path.Substring(1);
                }
                if (path.EndsWith("\\") == false)
                {
                    path += "\\";
                }
                path += " ";
            }
            labelState.Text = path + string.Format(Localize.LoadString("FileCount"),fcount);

		    string ext;
            ListViewItem lvi;
            tagFileData fd;

            // top folder is not reference
            // 
		    if (node.Parent != null) {
			    lvi = new ListViewItem();
			    fd = new tagFileData();

			    fd.filename = "..";
			    lvi.Text = "..";
			    lvi.Tag = null;
			    lvi.ImageIndex = 0;    // folder_s icon
			    lvi.SubItems.Add("[Folder]");
			    lvi.SubItems.Add("[Folder]");

			    listFiles.Items.Add(lvi);
		    }

		    bool  bFolder;

            foreach(TreeNode child in node.Nodes)
            {
			    object tag = child.Tag;
			    // Child nodes without an entry are not listed; these are folders that appear only
			    // as part of a longer path.
			    if (tag == null)
			    {
				    continue;
			    }

			    tagFileData el = (tagFileData)tag;
			    bFolder = el.filename.StartsWith(">");

			    lvi = new ListViewItem();
			    lvi.Text = child.Text;
			    lvi.Tag = child;
			    
                if (bFolder == false)
                {
				    //拡張子を調べる
				    ext = System.IO.Path.GetExtension(child.Text);
				    // The comparison is case sensitive: only exactly ".exe" gets the program
				    // image, and any other spelling goes through the registry lookup.
				    if (ext == ".exe")
				    {
					    lvi.ImageIndex = 1;  // app.S icon
				    }
				    else
				    {
					    lvi.ImageIndex = GetExtensionImageIndex(ext);
				    }
                }
			    else 
                {
				    lvi.ImageIndex = 0;  // folder_s icon
			    }

			    if (bFolder == false)
			    {
				    lvi.SubItems.Add(el.sizeBefore.ToString());
				    lvi.SubItems.Add(el.sizeAfter.ToString());
			    }
			    else 
                {
				    lvi.SubItems.Add("[Folder]");
				    lvi.SubItems.Add("[Folder]");
			    }

			    //属性はO-O-O形式にする
			    StringBuilder attr = new StringBuilder();

			    // Builds a five-character mark from attribute bits 0, 1, 2, 4 and 5, in that
			    // order, leaving out bit 3; for example, attribute 0x21 gives "O---O".
			    for (int i = 0; i <= 5; i++)
			    {
				    if (i == 3)
				    {
                        continue;  // skip
				    }
				    if ((el.attribute >> i & 0x01) == 0)
				    {
					    attr.Append("-");
				    }
				    else
				    {
					    attr.Append("O");
				    }
			    }
			    lvi.SubItems.Add(attr.ToString());

			    // Dates are stored as DateTime binary values and formatted with the localized
			    // DateFormat pattern. Folder rows get no access date, so their last column stays
			    // empty.
			    string datestring = Localize.LoadString("DateFormat");
                lvi.SubItems.Add(DateTime.FromBinary(el.dateCreate).ToString(datestring));
                lvi.SubItems.Add(DateTime.FromBinary(el.dateWrite).ToString(datestring));
			    if (bFolder == false)
			    {
                    lvi.SubItems.Add(DateTime.FromBinary(el.dateAccess).ToString(datestring));
			    }

			    listFiles.Items.Add(lvi);
            }
			
			return;
        }

        private void listFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
            // Clicking the same column again flips the direction, while a different column starts
            // ascending. For example, names ascending, then a click on the name column gives
            // descending, then a click on the size column gives sizes ascending.
            if (lastcolumn == e.Column)
            {
                if (order == SortOrder.Ascending)
                {
                    order = SortOrder.Descending;
                }
                else
                {
                    order = SortOrder.Ascending;
                }
            }
            else
            {
                order = SortOrder.Ascending;
                lastcolumn = e.Column;
            }

            // A new comparer is installed on each click, because each one holds a fixed column and
            // direction.
            listFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, order);
            listFiles.Sort();
		    listFiles.Sorting = SortOrder.None;
		}

		private void listFiles_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		    // Opens ".." or a folder row; any other row is extracted as if the Expand button were
		    // pressed. Folder rows are recognized by the ">" their node text carries.
		    ListViewItem item = listFiles.SelectedItems[0];
            if (item.Text == "..")
		    {
			    // A ".." row exists only below the root, so nownode has a parent here.
			    ShowList(nownode.Parent);
			    return;
		    }
		    if (item.Text.StartsWith(">"))
		    {
			    if (item.Tag != null)
			    {
				    ShowList((TreeNode)item.Tag);
				    return;
			    }
		    }
            else
            {
    		    // buttonExpand_Click ignores its arguments, so null is passed for both.
    		    buttonExpand_Click(null,null);
            }
		}

		private void listFiles_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // Enter in the list extracts the selected rows the same way as a double-click.
            if (e.KeyChar == '\r')
            {
   		        buttonExpand_Click(null,null);
            }
		}

        /// <summary>
        /// 指定したノード以下の全てのファイル情報を集める
        /// </summary>
        /// <param name="node"></param>
        /// <param name="fdata"></param>
        private void GetAllFiles(TreeNode node, List<tagFileData> fdata)
        {
            // Adds the node's own entry and then, depth first, every entry below it, so the node
            // passed in must carry an entry. A name starting with ">.." returns before anything is
            // added.
            if (((tagFileData)node.Tag).filename.StartsWith(">..")) return;

            fdata.Add((tagFileData)node.Tag);
        
		    foreach(TreeNode child in node.Nodes)
		    {
			    if (child.Tag != null)
			    {
				    tagFileData el = (tagFileData)child.Tag;
				    if (el.filename.StartsWith(">"))
				    {
                        GetAllFiles(child, fdata);
				    }
				    else
				    {
				        fdata.Add(el);
				    }
			    }
		    }
        }

        private void buttonExpand_Click(object sender, System.EventArgs e)
        {
            // With no selection, nothing happens. The ".." row, whose Tag is null, is skipped;
            // each other selected row contributes either a folder with all its contents (folder
            // creation on) or its single entry.
            if (listFiles.SelectedItems.Count == 0) return;  // no selected

            List<tagFileData> filedata = new List<tagFileData>();

            // フォルダを作成するなら現在のディレクトリ名を追加する
            // 
            if (checkFolder.Checked == true && nownode.Tag != null)
            {
                filedata.Add((tagFileData)nownode.Tag);
            }

            TreeNode tnode;
            tagFileData fd;

            foreach(ListViewItem el in listFiles.SelectedItems)
            {
                if (el.Tag != null)
                {
                    tnode = (TreeNode)el.Tag;
                    fd = (tagFileData)tnode.Tag;

                    // 選択されたのがフォルダなら中身を調べる
                    // 
                    if (fd.filename.StartsWith(">") && checkFolder.Checked == true)
                    {
                        GetAllFiles(tnode,filedata);
                        continue;
                    }

                    // ただのフォルダ名と、展開時にフォルダを作成しない場合は
                    // 最後の\以降だけ取りだす
                    // 
                    if (checkFolder.Checked == false)
                    {
                        string openpath = fd.filename;
        			    string[] strs = openpath.Split(new Char [] {'\\'});

				        // With folder creation off, only the last path part is kept, e.g.
				        // "a\b\c.txt" becomes "c.txt". A selected folder is then passed as a
				        // single entry and keeps its mark, e.g. ">a\b" becomes ">b".
				        fd.filename = (strs.Length > 1 && openpath.StartsWith(">") ? ">" : "") + strs[strs.Length - 1];
                    }

                    filedata.Add(fd);
                }
            }

            // 展開
            // 
            if (filedata.Count > 0)
            {
                // The destination gets a trailing backslash, the same form as the folder box.
                exd.destfolder = textFolder.Text;
                if (exd.destfolder.EndsWith("\\") == false)
                {
                    exd.destfolder += "\\";
                }
                // Only a copy holds this selection; exd.filedata keeps the full list loaded at
                // startup.
                ExpandData sel = exd;
                sel.filedata = filedata;

                // This runs only when at least one entry was gathered.
                DealArchive.ExpandArchiveFromData(this,sel);
            }
        }

        private void buttonExpandAll_Click(object sender, System.EventArgs e)
        {
            // Always creates folders, whatever the check box says, and extracts the whole
            // archive.
            exd.createfolder = true;

            exd.destfolder = textFolder.Text;
            if (exd.destfolder.EndsWith("\\") == false)
            {
                exd.destfolder += "\\";
            }

            DealArchive.ExpandArchiveFromData(this,exd);
        }
     
        /// <summary>
        /// Any dialog result other than Cancel is taken as a choice. The chosen path is shown with
        /// a trailing backslash, matching the default set in the constructor.
        /// </summary>
        private void buttonFolder_Click(object sender, System.EventArgs e)
        {
            // フォルダを選択する
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            // フォルダダイアログを常に編集する
            dialog.SelectedPath = textFolder.Text;
            dialog.Description = Localize.LoadString("SelArcFolder");

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // フォルダ表示
            textFolder.Text = dialog.SelectedPath;
            if (textFolder.Text.EndsWith("\\") == false)
            {
                textFolder.Text += "\\";
            }
        }

        private void FormEditFile_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
    	    // Opens this form's topic in manual.chm when help is requested.
    	    Help.ShowHelp(this, "manual.chm", HelpNavigator.Topic, @"selrino\view.htm");
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Contained components are released only when disposing is true.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnBefore = new System.Windows.Forms.ColumnHeader();
            this.columnAfter = new System.Windows.Forms.ColumnHeader();
            this.columnAttr = new System.Windows.Forms.ColumnHeader();
            this.columnCreate = new System.Windows.Forms.ColumnHeader();
            this.columnWrite = new System.Windows.Forms.ColumnHeader();
            this.columnAccess = new System.Windows.Forms.ColumnHeader();
            this.textFolder = new System.Windows.Forms.TextBox();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.labelFolder = new System.Windows.Forms.Label();
            this.buttonExpandAll = new System.Windows.Forms.Button();
            this.checkFolder = new System.Windows.Forms.CheckBox();
            this.labelState = new System.Windows.Forms.Label();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnBefore,
            this.columnAfter,
            this.columnAttr,
            this.columnCreate,
            this.columnWrite,
            this.columnAccess});
            this.listFiles.FullRowSelect = true;
            this.listFiles.GridLines = true;
            this.listFiles.Location = new System.Drawing.Point(10, 60);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(519, 306);
            this.listFiles.TabIndex = 4;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            this.listFiles.View = System.Windows.Forms.View.Details;
            this.listFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listFiles_ColumnClick);
            this.listFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listFiles_KeyPress);
            this.listFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listFiles_MouseDoubleClick);
            // 
            // columnName
            // 
            this.columnName.Text = "FileName";
            this.columnName.Width = 150;
            // 
            // columnBefore
            // 
            this.columnBefore.Text = "0000KB";
            this.columnBefore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnBefore.Width = 70;
            // 
            // columnAfter
            // 
            this.columnAfter.Text = "0000.00KB";
            this.columnAfter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnAfter.Width = 70;
            // 
            // columnAttr
            // 
            this.columnAttr.Text = "O-O-O";
            this.columnAttr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnCreate
            // 
            this.columnCreate.Text = "0000/00/00 00:00:00";
            this.columnCreate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnCreate.Width = 120;
            // 
            // columnWrite
            // 
            this.columnWrite.Text = "wtr";
            this.columnWrite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnWrite.Width = 120;
            // 
            // columnAccess
            // 
            this.columnAccess.Text = "acc";
            this.columnAccess.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnAccess.Width = 120;
            // 
            // textFolder
            // 
            this.textFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textFolder.Location = new System.Drawing.Point(10, 30);
            this.textFolder.Name = "textFolder";
            this.textFolder.Size = new System.Drawing.Size(489, 19);
            this.textFolder.TabIndex = 2;
            // 
            // buttonFolder
            // 
            this.buttonFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFolder.Location = new System.Drawing.Point(499, 30);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(30, 20);
            this.buttonFolder.TabIndex = 3;
            this.buttonFolder.Text = "...";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // labelFolder
            // 
            this.labelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFolder.Location = new System.Drawing.Point(10, 10);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(340, 20);
            this.labelFolder.TabIndex = 0;
            this.labelFolder.Text = "label1";
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExpandAll.Location = new System.Drawing.Point(450, 376);
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Size = new System.Drawing.Size(80, 20);
            this.buttonExpandAll.TabIndex = 7;
            this.buttonExpandAll.Text = "全て";
            this.buttonExpandAll.UseVisualStyleBackColor = true;
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // checkFolder
            // 
            this.checkFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkFolder.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkFolder.Checked = true;
            this.checkFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkFolder.Location = new System.Drawing.Point(350, 10);
            this.checkFolder.Name = "checkFolder";
            this.checkFolder.Size = new System.Drawing.Size(180, 20);
            this.checkFolder.TabIndex = 1;
            this.checkFolder.Text = "作成";
            this.checkFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkFolder.UseVisualStyleBackColor = true;
            // 
            // labelState
            // 
            this.labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelState.Location = new System.Drawing.Point(10, 376);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(360, 20);
            this.labelState.TabIndex = 5;
            this.labelState.Text = "label1";
            this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonExpand
            // 
            this.buttonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExpand.Location = new System.Drawing.Point(370, 376);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(80, 20);
            this.buttonExpand.TabIndex = 6;
            this.buttonExpand.Text = "展開";
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // FormEditFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 406);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.checkFolder);
            this.Controls.Add(this.buttonExpand);
            this.Controls.Add(this.buttonExpandAll);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.buttonFolder);
            this.Controls.Add(this.textFolder);
            this.Controls.Add(this.listFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(500, 337);
            this.Name = "FormEditFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "編集";
            this.Load += new System.EventHandler(this.FormEditFile_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormEditFile_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
