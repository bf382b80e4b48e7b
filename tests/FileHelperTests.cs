/*
 * Exercises three helpers against real files in a temporary folder: SqlLiteHelper on a SQLite
 * database, ExportToExcelHelper by writing .xlsx workbooks and reading them back with NPOI, and
 * ImageHelper on generated bitmaps. Row builds the column-to-value dictionaries that the database
 * calls take. Columns asks ExportToExcelHelper for a type's column list and trims it to the wanted
 * keys. Cells flattens the first sheet of a written workbook into one string per row, so a whole
 * sheet can be checked with one assertion. Picture draws the repeatable images that the image test
 * encodes, shrinks and crops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using Common.Enum;
using Common.Helper;
using Common.Http;
using Common.Model;
using Common.Model.Descriptors;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    public class FileHelperTests
    {
        /// <summary>
        /// Turns a flat key, value, key, value list into one row; Row("code", "1", "descr", "Pane")
        /// gives two entries. Values may be null, a repeated key keeps its last value, and an odd
        /// count throws at pairs[i + 1].
        /// </summary>
        static Dictionary<string, string> Row(params string[] pairs)
        {
            var row = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) row[pairs[i]] = pairs[i + 1];
            return row;
        }

        [Fact]
        public void SqlLiteUpdateDeleteBulkScalarClearAndDrop()
        {
            // The connection is given as separate parts rather than one string, and the file sits
            // in a fresh temporary folder, so each run starts with an empty database.
            var db = new SqlLiteHelper(new Dictionary<string, string> { { "Data Source", Path.Combine(LocalServer.TempDir(), "till.db") }, { "Version", "3" } });
            // The autoincrement insert into tickets makes SQLite create its own sqlite_sequence
            // table, which the ClearDB checks at the end depend on.
            db.ExecuteNonQuery("create table items(code text primary key, descr text, price text); create table stock(code text, qty text);" +
                "create table tickets(id integer primary key autoincrement, note text); insert into tickets(note) values('first');");
            // The second row sets price to null on purpose; the bulk section below shows what a
            // null value is stored as.
            db.Insert("items", new[] { Row("code", "1", "descr", "Pane"), Row("code", "2", "descr", "Latte", "price", null) });
            // The new description contains single quotes, so the read-back checks that Update
            // keeps them intact in the stored text.
            db.Update("items", Row("descr", "Latte 'fresco'", "price", "1.5"), "code = '2'");
            Assert.Equal("Latte 'fresco'|1.5", db.ExecuteScalar("select descr || '|' || price from items where code = '2'"));
            db.Delete("items", "code = '1'");
            Assert.Equal("2", db.ExecuteScalar("select group_concat(code) from items"));
            // A query that finds no row is expected to give an empty string from ExecuteScalar,
            // not null.
            Assert.Equal("", db.ExecuteScalar("select descr from items where code = '9'"));

            // InsertBulk takes rows for several tables at once, keyed by table name.
            db.InsertBulk(new Dictionary<string, List<Dictionary<string, string>>>
            {
                { "items", new List<Dictionary<string, string>> { Row("code", "3", "descr", "Uova"), Row("code", "4", "descr", "Sale", "price", null) } },
                { "stock", new List<Dictionary<string, string>> { Row("code", "3", "qty", "12") } },
            });
            Assert.Equal("2,3,4", db.ExecuteScalar("select group_concat(code) from items"));
            Assert.Equal("", db.ExecuteScalar("select price from items where code = '4'")); // null goes in as ''
            Assert.Equal("1", db.ExecuteScalar("select count(*) from items where price = ''"));
            Assert.Equal("12", db.ExecuteScalar("select qty from stock where code = '3'"));

            // the bulk insert is one transaction, the array insert is not
            Assert.ThrowsAny<Exception>(() => db.InsertBulk(new Dictionary<string, List<Dictionary<string, string>>>
            {
                { "items", new List<Dictionary<string, string>> { Row("code", "5") } },
                { "nothing", new List<Dictionary<string, string>> { Row("code", "5") } },
            }));
            // Code 5 is not present: the failure on the missing table "nothing" also undid the
            // already written items row.
            Assert.Equal("2,3,4", db.ExecuteScalar("select group_concat(code) from items"));
            // The second row repeats the primary key 6, so this call fails, yet the next check
            // expects the first row 6 to stay.
            Assert.ThrowsAny<Exception>(() => db.Insert("items", new[] { Row("code", "6"), Row("code", "6") }));
            Assert.Equal("2,3,4,6", db.ExecuteScalar("select group_concat(code) from items"));

            // ClearTable reports true for an existing table and false for one that does not exist,
            // instead of throwing.
            Assert.True(db.ClearTable("stock"));
            Assert.False(db.ClearTable("nothing"));
            Assert.Equal("0", db.ExecuteScalar("select count(*) from stock"));
            // Without removeTable, ClearDB empties the rows and keeps every table; the four names
            // below include sqlite_sequence from the tickets insert.
            Assert.True(db.ClearDB());
            Assert.Equal("items,sqlite_sequence,stock,tickets", db.ExecuteScalar("select group_concat(name) from (select name from sqlite_master where type = 'table' order by name)"));
            Assert.Equal("0", db.ExecuteScalar("select count(*) from items"));
            // SQLite's own sequence table is cleared, not dropped
            Assert.True(db.ClearDB(removeTable: true));
            // After the dropping call only sqlite_sequence is left in sqlite_master.
            Assert.Equal("sqlite_sequence", db.ExecuteScalar("select group_concat(name) from sqlite_master"));
        }

        public class Supplier : Models { public string City { get; set; } }
        public class Part : Models { public string Code { get; set; } }
        /// <summary>
        /// Export model with a plain string, a number, an enum, a nested object, a property hidden
        /// by SkipExport and an array whose elements each get a row.
        /// </summary>
        public class Sale : Models
        {
            public string Customer { get; set; }
            public double Price { get; set; }
            public ItemsState State { get; set; }
            public Supplier Address { get; set; }
            /// <summary>
            /// SkipExport(1) keeps Note out of the column list unless Columns is asked with
            /// includeParams 1, as the test checks.
            /// </summary>
            [SkipExport(1)] public string Note { get; set; }
            public Part[] Parts { get; set; }
        }

        public class Tag { public string Text { get; set; } }
        /// <summary>
        /// Two arrays of different element classes on one object, used to check that both expand
        /// side by side on the same rows.
        /// </summary>
        public class Box : Models
        {
            public Tag[] Tags { get; set; }
            public Part[] Parts { get; set; }
            public string Customer { get; set; }
        }

        /// <summary>
        /// Two sales: the first has two parts, so it fills two sheet rows; the second has one part.
        /// </summary>
        static readonly Sale[] Sales =
        {
            new Sale { Customer = "Rossi", Price = 12.5, State = ItemsState.Disabled, Address = new Supplier { City = "Milano" }, Note = "n1", Parts = new[] { new Part { Code = "P1" }, new Part { Code = "P2" } } },
            new Sale { Customer = "Bianchi", Price = 3, State = ItemsState.Both, Address = new Supplier { City = "Roma" }, Note = "n2", Parts = new[] { new Part { Code = "P3" } } },
        };

        /// <summary>
        /// The columns offered for a type, their headers from MessageDictionary.ini in the application folder.
        /// </summary>
        static List<KeyString> Columns(Type type, int? includeParams = null, params string[] keep)
        {
            var columns = new List<KeyString>();
            // Fills columns with the descriptors of type; the 2 and includeParams are passed
            // through unchanged.
            ExportToExcelHelper.ListDescriptorTrue(columns, type, 2, includeParams);
            // An empty keep list keeps every column; otherwise only the listed keys stay, in the
            // order the descriptors came.
            return columns.Where(c => keep.Length == 0 || keep.Contains(c.Key)).ToList();
        }

        static string[] Cells(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                // Each cell becomes "column:value" and numbers are prefixed with "#" in invariant
                // culture, so "4:P2" is a row with only column 4 filled and "1:#12.5" is a numeric
                // 12.5. A missing row gives an empty string, since the null from GetRow falls
                // through to the empty array.
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join("|", sheet.GetRow(r)?.Cells.Select(c =>
                    $"{c.ColumnIndex}:" + (c.CellType == CellType.Numeric ? "#" + c.NumericCellValue.ToString(CultureInfo.InvariantCulture) : c.StringCellValue)) ?? new string[0])).ToArray();
            }
        }

        [Fact]
        public void ExcelExportOfModelsHasDictionaryHeadersEnumNamesNestedValuesAndArrayRows()
        {
            // Distinct is applied before comparing, so a key and header pair the descriptors yield
            // more than once is counted once; City and Code come from the nested Address and
            // Parts.
            Assert.Equal(new[] { "Customer:Cliente", "Price:Price", "State:State", "City:Città", "ID:Codice", "Selected:Selected", "Code:Code" },
                Columns(typeof(Sale)).Select(c => $"{c.Key}:{c.Value}").Distinct());
            Assert.Contains("Note", Columns(typeof(Sale), 1).Select(c => c.Key));

            var file = Path.Combine(LocalServer.TempDir(), "sales.xlsx");
            Assert.True(ExportToExcelHelper.ExportToExcel(Columns(typeof(Sale), null, "Customer", "Price", "State", "City", "Code"), "Sales", Sales, file));
            // The first array element shares the object's row; each further element gets its own
            // row with only the array's column filled, so the second part P2 appears as "4:P2".
            // The enum value is written as text and Price as a number.
            Assert.Equal(new[]
            {
                "0:Cliente|1:Price|2:State|3:Città|4:Code",
                "0:Rossi|1:#12.5|2:Disabilitato|3:Milano|4:P1",
                "4:P2",
                "0:Bianchi|1:#3|2:Tutti|3:Roma|4:P3",
            }, Cells(file));

            // a null object or array leaves its columns blank
            Assert.True(ExportToExcelHelper.ExportToExcel(Columns(typeof(Sale), null, "Customer", "City", "Code"), "Sales", new[] { new Sale { Customer = "Verdi" }, Sales[1] }, file));
            // Verdi has no Address and no Parts, so its row holds only the customer name.
            Assert.Equal(new[] { "0:Cliente|1:Città|2:Code", "0:Verdi", "0:Bianchi|1:Roma|2:P3" }, Cells(file));

            // elements of any class; two arrays side by side on the same rows; an empty array keeps its column
            var boxes = new[]
            {
                new Box { Customer = "A", Tags = new[] { new Tag { Text = "L1" }, new Tag { Text = "L2" } }, Parts = new[] { new Part { Code = "P1" }, new Part { Code = "P2" }, new Part { Code = "P3" } } },
                new Box { Customer = "B", Tags = new Tag[0], Parts = new[] { new Part { Code = "P4" } } },
            };
            Assert.True(ExportToExcelHelper.ExportToExcel(Columns(typeof(Box), null, "Text", "Code", "Customer"), "Boxes", boxes, file));
            // Box A needs three rows, the longer of its two arrays (two tags, three parts), and
            // Customer sits on the first. Box B has no tags, so its first row starts at column 1
            // with P4 and the customer.
            Assert.Equal(new[] { "0:Text|1:Code|2:Cliente", "0:L1|1:P1|2:A", "0:L2|1:P2", "1:P3", "1:P4|2:B" }, Cells(file));
        }

        [Fact]
        public void ExcelExportOfHeaderAndLines()
        {
            var file = Path.Combine(LocalServer.TempDir(), "sale.xlsx");
            // The overload takes a column list for the single header object and another for the
            // lines, then a sheet name, the header object, the lines and the file.
            Assert.True(ExportToExcelHelper.ExportToExcel(Columns(typeof(Sale), null, "Customer", "City", "Code"), Columns(typeof(Part), null, "Code", "ID"), "Sale", Sales[0],
                new[] { new Part { ID = 7, Code = "P1" }, new Part { ID = 8, Code = "P2" } }, file));
            // the header's second part has its own row before the lines' titles
            Assert.Equal(new[] { "0:Cliente|1:Città|2:Code", "0:Rossi|1:Milano|2:P1", "2:P2", "0:Code|1:Codice", "0:P1|1:7", "0:P2|1:8" }, Cells(file));
        }

        /// <summary>
        /// A fixed seed of 7 gives the same noise on every run, and the red block covers x 100 to
        /// 299 and y 50 to 149, which the pixel and crop checks below rely on.
        /// </summary>
        static byte[] Picture(int width, int height, ImageFormat format)
        {
            var random = new Random(7);
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        bitmap.SetPixel(x, y, x >= 100 && x < 300 && y >= 50 && y < 150 ? Color.Red : Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                // The image is encoded into the stream in the requested format before ToArray
                // copies the bytes out.
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// ToBase64(byte[]) is not called: Mono cannot resolve it from another assembly, its overload takes a WPF BitmapSource.
        /// </summary>
        [Fact]
        public void ImageBytesToBitmapAndBackShrinkAndCrop()
        {
            var png = Picture(400, 300, ImageFormat.Png);
            using (var bitmap = new Bitmap(ImageHelper.ToBitmap(png)))
            {
                Assert.Equal(new Size(400, 300), bitmap.Size);
                // Point (200, 100) lies inside the red block, so the decoded PNG must return exact
                // red there.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(200, 100).ToArgb());
                var jpeg = bitmap.ToByteArray();
                // The bytes 0xFF 0xD8 are the JPEG start-of-image marker, showing ToByteArray
                // encodes to JPEG.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
                Assert.Equal(new Size(400, 300), ImageHelper.ToBitmap(jpeg).Size);

                // With a budget above the image's size, ReduceImage hands back the very same array
                // instead of re-encoding.
                Assert.Same(jpeg, ImageHelper.ReduceImage(jpeg, maxBytes: jpeg.Length + 1));
                // A budget of a third of the size forces a smaller encoding; the result must fit
                // the budget and its width must drop from 400 while staying at least 100.
                var small = ImageHelper.ReduceImage(jpeg, 0.75, jpeg.Length / 3);
                Assert.InRange(small.Length, 1, jpeg.Length / 3);
                Assert.InRange(ImageHelper.ToBitmap(small).Width, 100, 300);
            }
            // A null bitmap gives an empty array rather than null.
            Assert.Empty(ImageHelper.ToByteArray((Bitmap)null));
            // a side under 100 px is brought to 100 px and kept there, however small the budget
            Assert.Equal(new Size(100, 100), ImageHelper.ToBitmap(ImageHelper.ReduceImage(Picture(48, 48, ImageFormat.Png), 0.5, 100)).Size);

            // The rectangle grows by 10 on each side: x 100 becomes 90, width 200 becomes 220, and
            // likewise vertically.
            Assert.Equal(new Rectangle(90, 40, 220, 120), ImageHelper.CropAdj(new Rectangle(100, 50, 200, 100), 400, 300, 10, 20));
            Assert.Equal(new Rectangle(2, 2, 60, 60), ImageHelper.CropAdj(new Rectangle(1, 1, 40, 40), 400, 300, 50, 50));
            // Here the width is cut to 99, so the area ends at x 399 inside the 400-pixel image.
            Assert.Equal(new Rectangle(300, 200, 99, 100), ImageHelper.CropAdj(new Rectangle(300, 200, 100, 100), 400, 300, 40, 0));
            // A rectangle with zero width gives null rather than an area.
            Assert.Null(ImageHelper.CropAdj(new Rectangle(1, 1, 0, 40), 400, 300, 10, 10));
            using (var sub = new Bitmap(ImageHelper.ToBitmap(ImageHelper.GetSubImage(png, new Rectangle(100, 50, 200, 100)))))
            {
                Assert.Equal(new Size(200, 100), sub.Size);
                var centre = sub.GetPixel(100, 50);
                // The centre of the cut block is checked with thresholds rather than exact red.
                Assert.True(centre.R > 200 && centre.G < 60 && centre.B < 60);
            }
            // Bytes that are not an image give an empty array instead of an exception.
            Assert.Empty(ImageHelper.GetSubImage(new byte[] { 1, 2, 3 }, new Rectangle(0, 0, 10, 10)));
        }
    }
}
