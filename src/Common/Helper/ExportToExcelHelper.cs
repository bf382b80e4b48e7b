/*
 * Builds .xlsx workbooks with NPOI from collections of objects, reading their public properties by
 * reflection. ListDescriptorTrue and GetProp collect the exportable property names with their
 * dictionary labels as KeyString pairs. Callers pass a selection of those pairs to the export
 * methods, which pick columns by matching each Key against property names. writeHeader lays out a
 * bold title row and writeRow fills one record; both use the same type tests and depth limit, so
 * each value lands under its title, with nested objects flattened into further columns and array
 * elements written onto the rows below. The ExportToExcel overloads and ExportToExcelMultiTable
 * get a file name from a save dialog, write titles and then records, auto-size the columns and
 * save the file.
 */
using Common.Helper;
using Common.Http;
using Common.MessageDictionary;
using Common.Model;
using Common.Model.Descriptors;
using Common.Model.Internal;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using StandardHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Common.Helper
{
    /// <summary>
    /// Holds only static members; its single field, _scratchRow, is kept per thread.
    /// </summary>
    public class ExportToExcelHelper
    {
        /// <summary>
        /// Decides whether GetProp lists a property: it does when the property has no
        /// SkipExportAttribute, or when includeParams is given and appears in that attribute's
        /// IncludedType. For example, with IncludedType {1, 2}, includeParams 2 gives true, while
        /// null or 3 gives false.
        /// </summary>
        public static bool IncludeProperty(PropertyInfo property, int? includeParams)
        {
            // Only an attribute whose exact runtime type is SkipExportAttribute is found; a
            // subclass of it fails the GetType comparison.
            SkipExportAttribute attribute = property.GetCustomAttributes(true).Where(v => v.GetType() == typeof(SkipExportAttribute)).FirstOrDefault() as SkipExportAttribute;
            if (attribute == null || (includeParams != null && attribute.IncludedType.Contains((int)includeParams))) return true;
            else return false;
        }

        public static void GetProp(PropertyInfo property, List<KeyString> propertyList, int level, int? includeParams)
        {
            // Each listed entry pairs the property name (Key) with the label from this dictionary
            // (Value), and writeHeader later writes that Value as the column title.
            MessageDictonaryManager dictionary = MessageDictonaryManager.Instance();
            //IsPrimitive Byte, SByte, Double, Single, Int32, UInt32, Int64, UInt64, Int16, UInt16, Char
            //Classes / Structures not Primitive / String/ Enums
            if (property.PropertyType.IsPrimitive || property.PropertyType == typeof(string) || property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(TimeSpan))
            {
                if (IncludeProperty(property, includeParams))
                {
                    propertyList.Add(new KeyString(property.Name, dictionary.GetProperty(property.Name)));
                }
            }
            else
            {
                // Enums are also single columns; writeRow later shows them as dictionary names.
                if (property.PropertyType.IsEnum)
                {
                    if (IncludeProperty(property, includeParams))
                        propertyList.Add(new KeyString(property.Name, dictionary.GetProperty(property.Name)));
                }
                else if (property.PropertyType.IsArray)
                {
                    // level is the remaining nesting depth; at 0, nested arrays and objects are
                    // not entered, but leaf properties at this depth are still listed.
                    if (level <= 0) return;
                    if (IncludeProperty(property, includeParams))
                    {
                        // An array contributes the columns of its element type; the array
                        // property's own name is never listed.
                        var type = property.PropertyType.GetElementType();
                        ListDescriptorTrue(propertyList, type, level - 1, includeParams);
                    }
                }
                else if (property.PropertyType.IsClass)
                {
                    if (level <= 0) return;
                    if (IncludeProperty(property, includeParams))
                        ListDescriptorTrue(propertyList, property.PropertyType, level - 1, includeParams);
                }
                else
                {
                    // Value types that are neither primitive nor enums (such as decimal, Guid or
                    // any Nullable<>) end up here and are listed as single columns.
                    if (IncludeProperty(property, includeParams))
                        propertyList.Add(new KeyString(property.Name, dictionary.GetProperty(property.Name)));
                }
            }
        }
        /// <summary>
        /// Appends to propertyList every includable leaf property of t and, while level is above 0,
        /// those of nested classes and array element types, in GetProperties order. Trace with
        /// level 1 and a class property of type C: t's leaves are added, then C's leaves at level
        /// 0, while C's own class and array properties are skipped. The same name appearing in two
        /// types is added twice.
        /// </summary>
        public static void ListDescriptorTrue(List<KeyString> propertyList, Type t, int level, int? includeParams = null)
        {
            PropertyInfo[] arrayProp = t.GetProperties();
            if (arrayProp.Length == 0) return;
            foreach (var property in arrayProp)
            {
                GetProp(property, propertyList, level, includeParams);
            }
        }

        /// <summary>
        /// Writes one text cell at column countCell and returns the next column. A null style
        /// leaves the cell's default style.
        /// </summary>
        public static int writeCell(IRow row, string cellValue, int countCell, ICellStyle boldStyle)
        {
            ICell cell = row.CreateCell(countCell, CellType.String);
            cell.SetCellValue(cellValue);
            if (boldStyle != null) cell.CellStyle = boldStyle;
            countCell++;
            return countCell;
        }
        /// <summary>
        /// Same as the text overload, but stores a numeric cell so the spreadsheet treats the value
        /// as a number.
        /// </summary>
        public static int writeCell(IRow row, double cellValue, int countCell, ICellStyle boldStyle)
        {
            ICell cell = row.CreateCell(countCell, CellType.Numeric);
            cell.SetCellValue(cellValue);
            if (boldStyle != null) cell.CellStyle = boldStyle;
            countCell++;
            return countCell;
        }
        public static int writeCellHeader(IRow row, string header, int countCell, ICellStyle boldStyle)
        {
            return writeCell(row, header, countCell, boldStyle);
        }

        /// <summary>
        /// Writes the titles of the selected columns for type t, starting at startColumn, and
        /// returns the next free column. It must walk properties in the same order and with the
        /// same branch tests as writeRow, or values would fall under the wrong titles.
        /// </summary>
        public static int writeHeader(Type t, ICellStyle boldStyle, IRow row, IEnumerable<KeyString> listPropertySelected, int level, int startColumn)
        {
            PropertyInfo[] arrayProp = t.GetProperties();
            ICell cell;
            int countCell = startColumn;
            Type type;
            KeyString keyString;
            foreach (PropertyInfo prop in arrayProp)
            {
                if (prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(TimeSpan))
                {
                    // Matching is by property name only, so a name shared by the root and a nested
                    // type uses the same entry and gets the same title in both places.
                    keyString = listPropertySelected.Where(k => k.Key == prop.Name).FirstOrDefault();
                    if (keyString == null)
                    {
                        continue; ;
                    }
                    countCell = writeCellHeader(row, keyString.Value, countCell, boldStyle);
                }
                else
                {
                    if (prop.PropertyType.IsEnum)
                    {
                        keyString = listPropertySelected.Where(k => k.Key == prop.Name).FirstOrDefault();
                        if (keyString == null)
                        {
                            continue; ;
                        }
                        countCell = writeCellHeader(row, keyString.Value, countCell, boldStyle);
                    }
                    else if (prop.PropertyType.IsArray)
                    {
                        if (level <= 0)
                        {
                            continue; ;
                        }
                        // Here any SkipExportAttribute drops the whole nested branch, whatever its
                        // IncludedType. Leaf properties are not checked at all: for them, only the
                        // selection decides.
                        if (prop.GetCustomAttributes(true).Where(v => v.GetType() == typeof(SkipExportAttribute)).FirstOrDefault() != null) continue;
                        type = prop.PropertyType.GetElementType();
                        // The nested type's titles continue from the current column, and the
                        // returned column becomes the new position.
                        countCell =  writeHeader(type, boldStyle, row, listPropertySelected, level - 1, countCell);
                    }
                    else if (prop.PropertyType.IsClass)
                    {
                        if (level <= 0)
                        {
                            continue; ;
                        }
                        if (prop.GetCustomAttributes(true).Where(v => v.GetType() == typeof(SkipExportAttribute)).FirstOrDefault() != null) continue;
                        type = prop.PropertyType;
                        countCell = writeHeader(type, boldStyle, row, listPropertySelected, level - 1, countCell);
                    }
                    else
                    {
                        keyString = listPropertySelected.Where(k => k.Key == prop.Name).FirstOrDefault();
                        if (keyString == null)
                        {
                            continue; ;
                        }
                        countCell = writeCellHeader(row, keyString.Value, countCell, boldStyle);
                    }
                }

            }
            // For example, three selected leaves starting at column 2 return 5.
            return countCell;
        }

        /// <summary>
        /// A row outside any exported sheet, made once per thread, that skipColumns writes its
        /// headers into.
        /// </summary>
        [ThreadStatic]
        private static IRow _scratchRow;

        /// <summary>
        /// Returns the column after the ones that t's header takes, so a null object or an empty
        /// array leaves its columns blank and the later values stay under their headers.
        /// </summary>
        private static int skipColumns(Type t, IEnumerable<KeyString> listPropertySelected, int level, int startColumn)
        {
            // A [ThreadStatic] field starts out null on every thread, so the row is created on
            // first use here rather than by an initializer.
            if (_scratchRow == null) _scratchRow = new XSSFWorkbook().CreateSheet().CreateRow(0);
            // The style is null because only the returned column count matters; the scratch row's
            // cells are simply overwritten on the next call.
            return writeHeader(t, null, _scratchRow, listPropertySelected, level, startColumn);
        }
        /// <summary>
        /// Writes model's selected values onto row from column start and sets startAfter to the
        /// next free column. startRow is the base of the row count returned; every caller passes 1,
        /// so the result equals the number of rows the record used.
        /// </summary>
        public static int writeRow<T>(T model, ISheet sheet, IRow row, IEnumerable<KeyString> listPropertySelected, int start, int startRow, int level, out int startAfter)
        {
            int currentCountRow = startRow;
            int countCell = start;
            KeyString keyString;
            // Properties come from the runtime type, while writeHeader uses the declared type it
            // is given, so a derived model's extra properties can add cells that have no title.
            foreach (PropertyInfo property in model.GetType().GetProperties())
            {
                if (property.PropertyType.IsPrimitive || property.PropertyType == typeof(string) || property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(TimeSpan))
                {
                    keyString = listPropertySelected.Where(k => k.Key == property.Name).FirstOrDefault();
                    if (keyString == null)
                    {
                        continue; ;
                    }
                    // A null value becomes an empty text cell.
                    var value = property.GetValue(model)?.ToString() ?? "";
                    // double and float are primitive, so they reach this branch and are stored as
                    // numbers. decimal is not primitive, so it takes the last branch and is
                    // written as text.
                    if (new Type[] { typeof(double), typeof(float), typeof(decimal), typeof(float) }.Contains(property.PropertyType))
                    {
                        writeCell(row, Convert.ToDouble(property.GetValue(model)), countCell, null);
                    }
                    else
                    {
                        writeCell(row, value, countCell, null);
                    }
                    // writeCell's returned column is ignored, so the column is advanced here
                    // instead.
                    countCell++;
                }
                else
                {
                    if (property.PropertyType.IsEnum)
                    {
                        keyString = listPropertySelected.Where(k => k.Key == property.Name).FirstOrDefault();
                        if (keyString == null)
                        {
                            continue; ;
                        }
                        MessageDictonaryManager dictionary = MessageDictonaryManager.Instance();
                        // Enum cells hold the dictionary name for the value, not its number, looked
                        // up under the enum type's name as BindConvEnumToText does.
                        var value = dictionary.GetNameFromEnumValue(property.PropertyType.Name, property.GetValue(model)?.ToString() ?? "");
                        // The dictionary name is written as a text cell.
                        writeCell(row, value, countCell, null);
                        countCell++;
                    }
                    else if (property.PropertyType.IsArray)
                    {
                        if (level <= 0)
                        {
                            continue; ;
                        }
                        if (property.GetCustomAttributes(true).Where(v => v.GetType() == typeof(SkipExportAttribute)).FirstOrDefault() != null) continue;
                        // The cast to object[] works for arrays of reference-type elements through
                        // array covariance; a null array is treated as empty.
                        var listObject = ((object[])property.GetValue(model)) ?? new object[0];
                        // Every element starts at the same column, so all elements fill the same
                        // block of columns on successive rows.
                        int lastCountCell = countCell;
                        if (listObject.Length == 0)
                            countCell = skipColumns(property.PropertyType.GetElementType(), listPropertySelected, level - 1, countCell);
                        for (int i = 0; i < listObject.Length; i++)
                        {
                            // The first element shares the parent's row; its out value moves
                            // countCell past the element's columns.
                            if (i == 0) writeRow(listObject[i], sheet, row, listPropertySelected, lastCountCell, currentCountRow, level - 1, out countCell);
                            else
                            {
                                // The new row index counts from the parent's row, so two array
                                // properties on one record share their rows, side by side.
                                writeRow(listObject[i], sheet, sheet.GetRow(row.RowNum + i) ?? sheet.CreateRow(row.RowNum + i), listPropertySelected, lastCountCell, currentCountRow, level - 1, out countCell);
                                // Trace with three elements on sheet row 5 and startRow 1: the
                                // elements go to rows 5, 6 and 7, currentCountRow becomes max(1, 1
                                // + 2) = 3, and the caller advances by 3 rows.
                                currentCountRow = Math.Max(currentCountRow, startRow + i);
                            }
                        }
                    }
                    else if (property.PropertyType.IsClass)
                    {
                        if (level <= 0)
                        {
                            continue; ;
                        }
                        if (property.GetCustomAttributes(true).Where(v => v.GetType() == typeof(SkipExportAttribute)).FirstOrDefault() != null) continue;
                        var nested = property.GetValue(model);
                        // A null nested object still takes its columns, left blank, so later
                        // values stay under their titles.
                        if (nested == null)
                            countCell = skipColumns(property.PropertyType, listPropertySelected, level - 1, countCell);
                        else
                            writeRow(nested, sheet, row, listPropertySelected, countCell, currentCountRow, level - 1, out countCell);
                    }
                    else
                    {
                        keyString = listPropertySelected.Where(k => k.Key == property.Name).FirstOrDefault();
                        if (keyString == null)
                        {
                            continue; ;
                        }
                        // Any remaining value type, such as decimal, Guid or a Nullable<>, is
                        // written as its ToString text, or as empty when null.
                        writeCell(row, property.GetValue(model)?.ToString() ?? "", countCell, null);
                        countCell++;
                    }
                }

            }
            startAfter = countCell;
            // The return value is the number of sheet rows this record took, counting its own row:
            // as many as its longest array has elements, at least 1. Callers add it to their row
            // counter.
            return currentCountRow;
        }
        /// <summary>
        /// Exports arrayRow to one sheet named NameSheet, with titles on row 0 and records from row
        /// 1. Returns true once the file is written, false when the dialog is cancelled or any step
        /// throws.
        /// </summary>
        public static bool ExportToExcel<T>(List<KeyString> listPropertySelected, string NameSheet, IEnumerable<T> arrayRow, string fileName = "")
        {
            try
            {
                var result = DialogResult.OK;
                // The save dialog appears only when no file name is given; its suggested name is
                // the sheet name.
                if (fileName == null || fileName == "")
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "xlsx files (*.xlsx)|*.xlsx; |All files (*.*)|*.*";
                        saveFileDialog.RestoreDirectory = false;
                        saveFileDialog.FileName = NameSheet;
                        result = saveFileDialog.ShowDialog();
                        fileName = saveFileDialog.FileName;
                    }
                }


                // A cancelled dialog returns false and writes nothing.
                if (result == DialogResult.OK)
                {
                    IWorkbook workbook;
                    workbook = new XSSFWorkbook();

                    ISheet excelSheet = workbook.CreateSheet(NameSheet);
                    IRow row = excelSheet.CreateRow(0);

                    // Depth 2 covers the root's leaf properties plus those of up to two levels of
                    // nested objects or array elements.
                    int level = 2;
                    // boldStyle
                    IFont font = workbook.CreateFont();
                    font.IsBold = true;
                    font.FontHeightInPoints = 12;
                    ICellStyle headerStyle = workbook.CreateCellStyle();
                    headerStyle.SetFont(font);

                    var t = typeof(T);

                    writeHeader(t, headerStyle, row, listPropertySelected, level, 0);

                    IRow rowBis;
                    // Each record starts on the first row after the previous record's rows. For
                    // example, a first record with an array of 3 elements uses rows 1 to 3, and
                    // the next record starts at row 4.
                    int countRow = 1;
                    int countCell = 0;
                    for (int i = 0; i < arrayRow.Count(); i++)
                    {
                        rowBis = excelSheet.CreateRow(countRow);
                        countRow += writeRow(arrayRow.ElementAt(i), excelSheet, rowBis, listPropertySelected, countCell, 1, level, out _);
                    }



                    // Auto-sizes columns 0 to the number of selected entries, inclusive.
                    for (int columnNumber = 0; columnNumber <= listPropertySelected.Count; columnNumber++)
                        excelSheet.AutoSizeColumn(columnNumber);


                    // FileMode.Create replaces any existing file of the same name.
                    using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        workbook.Write(fs, false);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // The error is logged and reported through the false return rather than rethrown.
                Logger.Error(e);
                return false;
            }
        }
        /// <summary>
        /// Writes the header record's column titles on row 0 and its values from row 1, then the
        /// lines' titles on the row after them and the lines below. Returns false when the dialog
        /// is cancelled or writing fails; the error is logged, not thrown.
        /// </summary>
        public static bool ExportToExcel<H, L>(IEnumerable<KeyString> listPropertyHeaderSelected, IEnumerable<KeyString> listPropertyLinesSelected, string nameSheet, H header, IEnumerable<L> arrayRow, string fileName = "")
        {
            try
            {
                var result = DialogResult.OK;
                if (fileName == null || fileName == "")
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "xlsx files (*.xlsx)|*.xlsx; |All files (*.*)|*.*";
                        saveFileDialog.RestoreDirectory = false;
                        saveFileDialog.FileName = fileName;
                        result = saveFileDialog.ShowDialog();
                        fileName = saveFileDialog.FileName;
                    }
                }


                if (result == DialogResult.OK)
                {
                    IWorkbook workbook;
                    workbook = new XSSFWorkbook();

                    ISheet excelSheet = workbook.CreateSheet(nameSheet);

                    int level = 2;

                    IRow row = excelSheet.CreateRow(0);
                    IFont font = workbook.CreateFont();
                    font.IsBold = true;
                    font.FontHeightInPoints = 12;
                    ICellStyle headerStyle = workbook.CreateCellStyle();
                    headerStyle.SetFont(font);

                    // The header record's titles are taken from the declared type H.
                    writeHeader(typeof(H), headerStyle, row, listPropertyHeaderSelected, level, 0);


                    IRow rowBis = excelSheet.CreateRow(1);
                    // For example, a header record without arrays takes 1 row, so countRow is 2:
                    // the lines' titles go on row 2 and the first line on row 3.
                    int countRow = 1 + writeRow(header, excelSheet, rowBis, listPropertyHeaderSelected, 0, 1, level, out _);

                    IRow linesHeaderRow = excelSheet.CreateRow(countRow);
                    // The font is already bold and the style has been created, so this setting
                    // does not change how the lines' titles look.
                    font.IsBold = true;
                    writeHeader(typeof(L), headerStyle, linesHeaderRow, listPropertyLinesSelected, level, 0);

                    countRow++;
                    int countCell = 0;
                    for (int i = 0; i < arrayRow.Count(); i++)
                    {


                        rowBis = excelSheet.CreateRow(countRow);
                        countRow += writeRow(arrayRow.ElementAt(i), excelSheet, rowBis, listPropertyLinesSelected, countCell, 1, level, out _);

                    }



                    // Sizes enough columns for the wider of the two selections.
                    for (int columnNumber = 0; columnNumber <= Math.Max(listPropertyHeaderSelected.Count(), listPropertyLinesSelected.Count()); columnNumber++)
                        excelSheet.AutoSizeColumn(columnNumber);


                    using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        workbook.Write(fs, false);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Writes several tables, pairing sheets, headers and lines by position: table i goes to
        /// sheet sheets[i], with selection headers[i] and records lines[i]. Tables that share a
        /// sheet name are stacked on that sheet. Unlike the ExportToExcel overloads, it returns
        /// nothing and rethrows errors after logging them.
        /// </summary>
        public static void ExportToExcelMultiTable(IEnumerable<string> sheets, IEnumerable<IEnumerable<KeyString>> headers, IEnumerable<IEnumerable<Models>> lines, string fileName = "")
        {
            try
            {
                var result = DialogResult.OK;
                // The dialog is always shown here; fileName is only the suggested name.
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "xlsx files (*.xlsx)|*.xlsx; |All files (*.*)|*.*";
                    saveFileDialog.RestoreDirectory = false;
                    saveFileDialog.FileName = fileName;
                    result = saveFileDialog.ShowDialog();
                    fileName = saveFileDialog.FileName;
                }


                // A cancelled dialog returns without writing a file and without any signal to the
                // caller.
                if (result == DialogResult.OK)
                {
                    // Maps each sheet name to the next free row on that sheet.
                    Dictionary<string, int> sheetsCurrentMinIndex = new Dictionary<string, int>();
                    IWorkbook workbook;
                    workbook = new XSSFWorkbook();
                    int level = 2;

                    // The number of header selections sets the table count; if sheets or lines
                    // have fewer items, ElementAt throws and the error goes to the catch block.
                    for (int i = 0; i < headers.Count(); i++)
                    {
                        string nameSheet = sheets.ElementAt(i);
                        int countRow = 0;
                        ISheet excelSheet;
                        // When the name is new, TryGetValue sets countRow to 0, so a new sheet
                        // starts at row 0.
                        if (sheetsCurrentMinIndex.TryGetValue(nameSheet, out countRow))
                        {

                            excelSheet = workbook.GetSheet(nameSheet);
                        }
                        else
                        {
                            excelSheet = workbook.CreateSheet(nameSheet);
                            sheetsCurrentMinIndex.Add(nameSheet, countRow);
                        }

                        var header = headers.ElementAt(i);

                        var line = lines.ElementAt(i);
                        IRow rowBis = excelSheet.CreateRow(countRow);
                        IFont font = workbook.CreateFont();
                        font.IsBold = true;
                        font.FontHeightInPoints = 12;
                        ICellStyle headerStyle = workbook.CreateCellStyle();
                        headerStyle.SetFont(font);

                        // Column types come from the first line's runtime type; an empty table has
                        // only the columns of Models.
                        writeHeader(line.FirstOrDefault()?.GetType() ?? typeof(Models), headerStyle, rowBis, header, level, 0);
                        countRow++;

                        int countCell = 0;
                        for (int j = 0; j < line.Count(); j++)
                        {
                            rowBis = excelSheet.CreateRow(countRow);
                            countRow += writeRow(line.ElementAt(j), excelSheet, rowBis, header, countCell, 1, level, out _);
                        }
                        // The next table for the same sheet starts right below this one, with no
                        // blank row. For example, a title row plus three one-row records use rows
                        // 0 to 3, and the next table's title goes on row 4.
                        sheetsCurrentMinIndex[nameSheet] = countRow;
                    }
                    for (int i = 0; i < sheets.Count(); i++)
                    {
                        ISheet excelSheet = workbook.GetSheet(sheets.ElementAt(i));
                        // A sheet name used several times is auto-sized once per use, each time
                        // using that entry's own selection count.
                        for (int columnNumber = 0; columnNumber <= headers.ElementAt(i).Count(); columnNumber++)
                            excelSheet.AutoSizeColumn(columnNumber);

                    }

                    using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        workbook.Write(fs, false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Rethrown after logging, so callers see the failure.
                throw e;
            }
        }
    }
}
