/*
 * Orders the rows of the archive list for ListView sorting. Rows whose Tag is null, such as "..",
 * come before all others in either direction, because those cases return before the descending
 * flip. Other rows are compared on the tagFileData reached through row Tag, then TreeNode, then
 * node Tag. The column index, 0 to 6, picks the field, and any other index leaves rows equal.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Microsoft.Win32;

namespace SelriNo
{
    public class ListViewItemComparer : IComparer
    {
	    private int _column;
	    private SortOrder _order;

	    public ListViewItemComparer(int col, SortOrder order)
	    {
    		_column = col;
		    _order = order;
	    }

	    public int Compare(object x, object y) 
	    {
            int returnVal = 0;   

	        if (((ListViewItem)x).Tag == null && ((ListViewItem)y).Tag == null)
		    {
			    return 0;
		    }
            if (((ListViewItem)x).Tag == null)
		   {
			    return -1;
		   }
            if (((ListViewItem)y).Tag == null)
		   {
			    return 1;
		   }

		    FileArchive.tagFileData  fileX = (FileArchive.tagFileData)((TreeNode)((ListViewItem)x).Tag).Tag;
		    FileArchive.tagFileData  fileY = (FileArchive.tagFileData)((TreeNode)((ListViewItem)y).Tag).Tag;

            switch(_column)
		    {
		        case 0:
				    // Compares the full stored entry names, including the folder mark and parent
				    // path, not the text shown in the row.
				    returnVal = String.Compare(fileX.filename, fileY.filename);
				    break;
		        case 1:
				    returnVal = fileX.sizeBefore.CompareTo(fileY.sizeBefore);
				    break;
		        case 2:
				    returnVal = fileX.sizeAfter.CompareTo(fileY.sizeAfter);
				    break;
		        case 3:
				    // Attribute values are subtracted, so only the sign of the result matters to
				    // the sort.
				    returnVal = fileX.attribute - fileY.attribute;
				    break;
		        case 4:
				    returnVal = DateTime.Compare(DateTime.FromBinary(fileX.dateCreate),DateTime.FromBinary(fileY.dateCreate));
				    break;
		        case 5:
                    returnVal = DateTime.Compare(DateTime.FromBinary(fileX.dateWrite),DateTime.FromBinary(fileY.dateWrite));
				    break;
		        case 6:
                    returnVal = DateTime.Compare(DateTime.FromBinary(fileX.dateAccess),DateTime.FromBinary(fileY.dateAccess));
				    break;
            }

		    if (_order == SortOrder.Descending)
		    {
			    returnVal = -returnVal;
		    }

            return returnVal;
        }
    }
}
