/*
 * Renders Android views into bitmaps, rescales bitmaps, and packs several bitmaps into one square
 * tile image. CreateBitmapFromView paints the view's background, or white when it has none, before
 * drawing the view, so transparent areas are not left clear.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Graphics;
using Android.Views;
using Java.Util;

namespace Lanrabex.Browser.Windows
{
    [ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	internal class ImageCaptureTool
	{
	    internal static Bitmap CreateBitmapFromView(View view) 
        {
	        // A view that has not been laid out has zero width or height, and CreateBitmap rejects
	        // zero dimensions.
	        Bitmap bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
	        Canvas canvas = new Canvas(bitmap);
            
            var backG = view.Background;

            if (backG != null)
            {
                backG.Draw(canvas);
            }
            else
            {
                canvas.DrawColor(Android.Graphics.Color.White);
            }

	        view.Draw(canvas);

	        return bitmap;
	    }

        public Bitmap ScaleBitmap(Bitmap bitmap, int width, int height)
        {
            // Passing false turns off bilinear filtering, so scaling uses the nearest pixel.
            return Bitmap.CreateScaledBitmap(bitmap, width, height, false);
        }

        public static Bitmap CreateTileImage(IList<Bitmap> bitmaps, int maxSize)
        {
            int numberOfImages = bitmaps.Count;

            // Cells per side is half the image count, rounded up: 5 images give 3 cells, each
            // maxSize/3 wide. With an empty list, size is 0 and scale becomes infinite, but the
            // loop never runs and a blank square is returned.
            int size = (int)Math.Ceiling(numberOfImages / (double)2);

            double scale = maxSize/(double) size;
            
            Bitmap bitmap = Bitmap.CreateBitmap(maxSize, maxSize, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            
            for (int i = 0; i < numberOfImages; i++)
            {
                Bitmap bmp = bitmaps[i];

                int col = i%size;

                // Image i sits at row i/size, column i%size. With size 3, image 4 lands at row 1,
                // column 1.
                float y = (float)((i/size)*scale);
                float x = (float)((col) * scale);
                
                // DrawBitmap takes left then top, so the row value sets the horizontal offset and
                // the column value the vertical one. Images are drawn at their own size, unscaled.
                canvas.DrawBitmap(bmp,y,x,null);
            }

         
            return bitmap;
        }
    }
}
