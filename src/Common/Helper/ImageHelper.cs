/*
 * Converts images between byte arrays, System.Drawing bitmaps and WPF bitmap sources, and saves,
 * pads, crops, shrinks and Base64-encodes them. Conversions that produce bytes generally re-encode
 * to JPEG, while conversions into WPF types round-trip through PNG in a MemoryStream. Several
 * methods log failures and return an empty array instead of throwing, but ToBitmap, GetImage and
 * the save methods let exceptions through. CheckNvidia reports whether any video controller listed
 * by WMI has "NVIDIA" in its name. CropAdj only computes a rectangle and does not touch pixels.
 */
using System;
using System.IO;
using System.Management;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using Media = System.Windows.Media;
using System.Runtime.ExceptionServices;
using Logger = Common.Helper.Logger;

namespace Common.Helper
{
    public static class ImageHelper
    {
        /// <summary>
        /// Logs the listed properties of every adapter, with "&lt;/br&gt;" separators, and keeps
        /// scanning after a match. Any exception while querying WMI is logged and yields false.
        /// </summary>
        public static bool CheckNvidia()
        {
            try
            {
                bool funziona = false;

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
                {
                    foreach (var x in searcher.Get())
                    {
                        var name = x["Name"].ToString();
                        Logger.DebugInfo(
                                $"Name  -  { x["Name"] }</br>"
                              + $"DeviceID  -  { x["DeviceID"] }</br>"
                              + $"AdapterRAM  -  { x["AdapterRAM"] }</br>"
                              + $"AdapterDACType  -  { x["AdapterDACType"] }</br>"
                              + $"Monochrome  -  { x["Monochrome"] }</br>"
                              + $"InstalledDisplayDrivers  -  { x["InstalledDisplayDrivers"] }</br>"
                              + $"DriverVersion  -  { x["DriverVersion"] }</br>"
                              + $"VideoProcessor  -  { x["VideoProcessor"] }</br>"
                              + $"VideoArchitecture  -  { x["VideoArchitecture"] }</br>"
                              + $"VideoMemoryType  -  { x["VideoMemoryType"] }</br>"
                        );


                        // Upper-casing makes the match case-insensitive, so "nVidia" also counts.
                        if (name.ToUpper().Contains("NVIDIA"))
                        {
                            funziona = true;
                        }
                    }
                }
                return funziona;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Decodes any format GDI+ can read. A null array throws from the MemoryStream constructor,
        /// since nothing here checks it.
        /// </summary>
        public static System.Drawing.Bitmap ToBitmap(byte[] imageArray)
        {
            using (MemoryStream ms = new MemoryStream(imageArray))
            {
                return new System.Drawing.Bitmap(ms);
            }
        }

        /// <summary>
        /// Bitmap arguments such as newImage in AddPadding or subImage in GetSubImage bind to this
        /// overload rather than the Image one. Null input or a failed JPEG encode gives an empty
        /// array, not null.
        /// </summary>
        public static byte[] ToByteArray(this System.Drawing.Bitmap img)
        {
            if (img == null) return new byte[0];

            try
            {
                byte[] imgBytes = new byte[0];
                using (var ms = new MemoryStream())
                {
                    img.Save(ms, ImageFormat.Jpeg);
                    imgBytes = ms.ToArray();
                }
                return imgBytes;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new byte[0];
            }
        }

        /// <summary>
        /// On the .NET Framework this attribute lets the catch below also receive corrupted-state
        /// exceptions, such as access violations raised inside GDI+. In ReduceImage the thumbnail
        /// is typed Image, so it binds here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static byte[] ToByteArray(System.Drawing.Image img)
        {
            if (img == null) return new byte[0];

            try
            {
                byte[] imgBytes = new byte[0];
                using (var ms = new MemoryStream())
                {
                    img.Save(ms, ImageFormat.Jpeg);
                    imgBytes = ms.ToArray();
                }
                return imgBytes;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new byte[0];
            }
        }

        /// <summary>
        /// The encoder gets one frame added and is saved once, so a fresh encoder is needed for
        /// each call. An ImageSource that is not a BitmapSource returns null, not an empty array.
        /// </summary>
        public static byte[] ToByteArray(Media.ImageSource imageSource, BitmapEncoder encoder = null)
        {
            if (encoder == null)
                encoder = new JpegBitmapEncoder();

            byte[] imageByte = null;

            if (imageSource is BitmapSource bitmapSource)
            {
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    imageByte = ms.ToArray();
                }
            }

            return imageByte;
        }

        public static BitmapImage ToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                // PNG keeps transparency through the round trip. OnLoad makes EndInit read the
                // whole stream, so the image survives the MemoryStream being disposed, and Freeze
                // lets other threads use it.
                bitmap.Save(memory, ImageFormat.Png);
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        public static BitmapImage ToBitmapImage(byte[] bitmapSource)
        {
            using (var memory = new MemoryStream(bitmapSource))
            {
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        /// <summary>
        /// Here path is the full file name. In the overload below, with isUnique true, path is a
        /// folder and the name is generated from DateTime.Now.
        /// </summary>
        public static void SaveImage(Media.ImageSource imageSource, string path)
        {
            saveImage(ToByteArray(imageSource), path);
        }

        public static void SaveImage(byte[] image, string path, bool isUnique = true)
        {
            if(isUnique) SaveImage(image, path, DateTime.Now);
            else saveImage(image, path);
        }

        /// <summary>
        /// With path "C:\imgs" and info "cam1", the file becomes "C:\imgs\Img_{ticks}_cam1.jpg".
        /// Two calls with the same dateTime and info write to the same file, and the second
        /// replaces the first.
        /// </summary>
        public static void SaveImage(byte[] image, string path, DateTime dateTime, string info = "")
        {
            string fileName;
            if(info == "")
            {
                fileName = string.Format("Img_{0}.jpg", dateTime.Ticks);
            }
            else
            {
                fileName = string.Format("Img_{0}_{1}.jpg", dateTime.Ticks, info);
            }

            if (!path.EndsWith(@"\")) path += @"\";
            path += fileName;

            saveImage(image, path);
        }

        /// <summary>
        /// Null or empty input writes nothing. The bytes are decoded in whatever format WPF can
        /// read and always re-encoded as JPEG, whatever extension path has. OnLoad completes
        /// decoding before memStream is disposed, and FileMode.Create overwrites an existing file.
        /// </summary>
        private static void saveImage(byte[] image, string path)
        {
            if (image == null || image.Length == 0) return;

            BitmapImage bitmapImage = new BitmapImage();
            using (MemoryStream memStream = new MemoryStream(image))
            {
                memStream.Position = 0;
                bitmapImage.BeginInit();
                bitmapImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.UriSource = null;
                bitmapImage.StreamSource = memStream;
                bitmapImage.EndInit();
            }
            bitmapImage.Freeze();

            JpegBitmapEncoder jpgEncoder = new JpegBitmapEncoder();
            jpgEncoder.Frames.Add(BitmapFrame.Create(bitmapImage));

            using (FileStream fileStream = new FileStream(path, FileMode.Create))
            {
                jpgEncoder.Save(fileStream);
            }
        }

        /// <summary>
        /// Read errors such as a missing file are not caught here.
        /// </summary>
        public static byte[] GetImage(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static byte[] AddPadding(byte[] img, System.Drawing.Color colorPadding, double paddingPerc = 0.3)
        {
            byte[] finalImage = new byte[0];
            using (System.Drawing.Bitmap source = ToBitmap(img))
            using (System.Drawing.Bitmap bmpImage = new System.Drawing.Bitmap(source))
            {
                // Each side gets width or height times paddingPerc, truncated. A 200x100 image at
                // 0.3 gets 60 px left and right and 30 px top and bottom, giving a 320x160 canvas
                // with the image drawn at (60,30) and the rest filled with colorPadding.
                int xPadding = (int)(bmpImage.Width * paddingPerc);
                int yPadding = (int)(bmpImage.Height * paddingPerc);

                using (var newImage = new System.Drawing.Bitmap(bmpImage.Width + xPadding * 2, bmpImage.Height + yPadding * 2))
                {
                    using (var graphics = System.Drawing.Graphics.FromImage(newImage))
                    {
                        graphics.Clear(colorPadding);
                        graphics.DrawImage(bmpImage, xPadding, yPadding);
                        finalImage = ToByteArray(newImage);
                    }
                }
            }
            return finalImage;
        }

        /// <summary>
        /// Input that is null, empty or smaller than maxBytes (default 204800) comes back
        /// unchanged. An input of exactly maxBytes is still reduced. A maxBytes of zero or less
        /// falls back to the default, and a scaleFactor outside (0,1) becomes 0.85.
        /// </summary>
        public static byte[] ReduceImage(byte[] image, double scaleFactor = 0.75, int maxBytes = 204800)
        {
            System.Drawing.Image timg = null;

            byte[] newImg = image;
            if (image == null || image.Length == 0) return image;

            if (maxBytes <= 0) maxBytes = 204800;
            if (image.Length < maxBytes) return image;

            if (scaleFactor >= 1.0 || scaleFactor <= 0.0) scaleFactor = 0.85;

            int counter = 0;
            do
            {
                counter++;
                if (newImg == null || newImg.Length == 0) return null;

                // Each pass scales the previous pass's JPEG, not the original. The loop stops once
                // the bytes fit in maxBytes or after 20 passes, whichever comes first.
                using (System.Drawing.Bitmap source = ToBitmap(newImg))
                using (System.Drawing.Bitmap bmpImage = new System.Drawing.Bitmap(source))
                {
                    // A raised factor holds for this pass only; kept, a factor above 1 would enlarge
                    // the image again on every later pass.
                    double passFactor = scaleFactor;
                    int previousWidth = (int)(bmpImage.Width * scaleFactor);
                    int previousHeight = (int)(bmpImage.Height * scaleFactor);

                    // When a scaled side would drop below 100 px, the factor is chosen so the
                    // shorter side becomes exactly 100. A 1000x120 image at 0.75 would be 750x90,
                    // so the factor becomes 100/120 and the result is 833x100. Later passes then
                    // keep that size and only re-encode it.
                    if (previousWidth < 100 || previousHeight < 100)
                    {
                        if (previousWidth > previousHeight)
                        {
                            passFactor = 100.0 / bmpImage.Height;
                        }
                        else
                        {
                            passFactor = 100.0 / bmpImage.Width;
                        }
                    }

                    timg = bmpImage.GetThumbnailImage((int)(bmpImage.Width * passFactor), (int)(bmpImage.Height * passFactor), () => false, System.IntPtr.Zero);
                    newImg = ToByteArray(timg);
                    timg.Dispose();
                }
            } while (newImg.Length > maxBytes && counter < 20);

            return newImg;
        }

        /// <summary>
        /// Decoding goes through ImageSourceConverter, whose result is cast to BitmapSource.
        /// </summary>
        public static Media.Imaging.BitmapSource ToBitmapSource(byte[] image)
        {
            if (image == null) return null;
            return (Media.Imaging.BitmapSource)new Media.ImageSourceConverter().ConvertFrom(image);
        }

        /// <summary>
        /// Unlike ToBitmapImage, the result is not frozen, so it stays bound to the thread that
        /// created it.
        /// </summary>
        public static Media.Imaging.BitmapSource ToBitmapSource(System.Drawing.Image image)
        {
            using (var memory = new MemoryStream())
            {
                image.Save(memory, ImageFormat.Png);
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                return bitmapImage;
            }
        }

        /// <summary>
        /// Estrae un rettangolo di immagine sfruttando soltanto i dati in byte[]
        /// che rappresentano l'immagine di partenza
        /// </summary>
        /// <param name="image">image content</param>
        /// <param name="rectangle">image rectangle</param>
        /// <returns></returns>
        public static byte[] GetSubImage(byte[] image, System.Drawing.Rectangle? rectangle)
        {
            try
            {
                byte[] output;

                // A null rectangle throws on .Value and ends in the catch, which returns an empty
                // array. The canvas has the rectangle's size, and the source region is drawn at
                // its origin; parts of the rectangle lying outside the source stay unpainted
                // before the JPEG encode.
                using (var subImage = new System.Drawing.Bitmap(rectangle.Value.Width, rectangle.Value.Height))
                {
                    using (var bmp = ToBitmap(image))
                    {
                        using (var graphics = System.Drawing.Graphics.FromImage(subImage))
                        {
                            graphics.DrawImage(bmp, 0, 0, rectangle.Value, System.Drawing.GraphicsUnit.Pixel);
                            output = ToByteArray(subImage);
                        }
                    }
                }

                return output;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new byte[0];
            }
        }

        /// <summary>
        /// The image is re-encoded to JPEG first; the byte[] overload below encodes the bytes
        /// exactly as they are.
        /// </summary>
        public static string ToBase64(Media.Imaging.BitmapSource image)
        {
            if (image == null) return null;

            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));

            using (var memory = new MemoryStream())
            {
                encoder.Save(memory);
                return Convert.ToBase64String(memory.ToArray());
            }

        }

        public static string ToBase64(byte[] image)
        {
            if (image == null) return null;

            return Convert.ToBase64String(image);
        }

        /// <summary>
        /// Grows the rectangle by cropX percent of its width and cropY percent of its height,
        /// centred, then pulls it back inside originWidth x originHeight. Zero or negative sizes
        /// return null. For (100,50,200,100) with cropX 20, cropY 10 and a 640x480 origin, the
        /// deltas are 40 and 10, which gives (80,45,240,110).
        /// </summary>
        public static System.Drawing.Rectangle? CropAdj(System.Drawing.Rectangle detectNoCrop, int originWidth, int originHeight, int cropX, int cropY)
        {
            int detectNoCropX = detectNoCrop.X;
            int detectNoCropY = detectNoCrop.Y;
            int detectNoCropWidth = detectNoCrop.Width;
            int detectNoCropHeight = detectNoCrop.Height;

            if (detectNoCropWidth <= 0 || detectNoCropHeight <= 0) return null;

            detectNoCrop = new System.Drawing.Rectangle(detectNoCropX, detectNoCropY, detectNoCropWidth, detectNoCropHeight);

            int deltaWidth = (int)Math.Floor(detectNoCropWidth * cropX / 100d);
            int deltaHeight = (int)Math.Floor(detectNoCropHeight * cropY / 100d);


            detectNoCropX = detectNoCropX - (deltaWidth / 2);
            // An edge pushed to zero or below is set to 2, not 0.
            if (detectNoCropX <= 0) detectNoCropX = 2;

            detectNoCropY = detectNoCropY - (deltaHeight / 2);
            if (detectNoCropY <= 0) detectNoCropY = 2;


            detectNoCropWidth = detectNoCropWidth + deltaWidth;
            detectNoCropHeight = detectNoCropHeight + deltaHeight;


            int expectedWidth = detectNoCropX + detectNoCropWidth;
            int expectedHeight = detectNoCropY + detectNoCropHeight;

            // On overflow the original X is restored with the original width minus one. If that
            // still overflows, the checks below cut the width to originWidth minus X. For
            // (620,10,40,20) with a 640 width and no growth, 660 exceeds 640, so the width becomes
            // 39, giving 659, and then 640-620 gives 20.
            if (expectedWidth > originWidth)
            {
                detectNoCropWidth = detectNoCrop.Width - 1;
                detectNoCropX = detectNoCrop.X;

                expectedWidth = detectNoCropX + detectNoCropWidth;
            }

            if (expectedHeight > originHeight)
            {
                detectNoCropHeight = detectNoCrop.Height - 1;
                detectNoCropY = detectNoCrop.Y;

                expectedHeight = detectNoCropY + detectNoCropHeight;
            }


            // These three branches cover overflow in width only, in height only, and in both, in
            // that order.
            if (expectedWidth > originWidth && expectedHeight <= originHeight)
            {
                detectNoCropWidth = originWidth - detectNoCrop.X;
                detectNoCropX = detectNoCrop.X;
            }
            else if (expectedHeight > originHeight && expectedWidth <= originWidth)
            {
                detectNoCropHeight = originHeight - detectNoCrop.Y;
                detectNoCropY = detectNoCrop.Y;
            }
            else if (expectedWidth > originWidth && expectedHeight > originHeight)
            {
                detectNoCropWidth = originWidth - detectNoCrop.X;
                detectNoCropX = detectNoCrop.X;

                detectNoCropHeight = originHeight - detectNoCrop.Y;
                detectNoCropY = detectNoCrop.Y;
            }

            return new System.Drawing.Rectangle(detectNoCropX, detectNoCropY, detectNoCropWidth, detectNoCropHeight);
        }
    }
}
