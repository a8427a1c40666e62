/*
 * Classifies an image file by testing, through ImageTools.IsRowWhite, whether fixed rows counted
 * up from its bottom edge are entirely white. Four stripe patterns are tried in order, and the
 * first whose white and non-white rows all agree decides the ImageType. If none agrees, the result
 * is None.
 */
#region Using Directives

using System.Drawing;

#endregion Using Directives

public sealed class ImageClassifier {

	#region Constructors

	public ImageClassifier(){}

	#endregion Constructors

	#region Public Methods

	public static ImageType ClassifyImage(string cLocation)	{
		Bitmap bitmap = null;

		try{
			// The finally block disposes the bitmap on every path, which releases the file that
			// GDI+ keeps open for a Bitmap loaded from a path.
			bitmap = new Bitmap(cLocation);

			//CorrectRight.
			if(ImageTools.IsRowWhite(bitmap, bitmap.Height-1) && ImageTools.IsRowWhite(bitmap, bitmap.Height-17) && ImageTools.IsRowWhite(bitmap, bitmap.Height-33) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-10) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-25)
			)
			{
				// For a 100-pixel-high image, this case requires rows 99, 83 and 67 to be white
				// and rows 90 and 75 not to be white.
				return ImageType.Small;
			}

			//CorrectLastRight
			if(ImageTools.IsRowWhite(bitmap, bitmap.Height-1) && ImageTools.IsRowWhite(bitmap, bitmap.Height-84) && ImageTools.IsRowWhite(bitmap, bitmap.Height-63) && ImageTools.IsRowWhite(bitmap, bitmap.Height-43) && ImageTools.IsRowWhite(bitmap, bitmap.Height-23) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-32) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-52) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-12) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-73)
			)
			{
				return ImageType.ExtraLarge;
			}

			//PuntosBlanco
			if(ImageTools.IsRowWhite(bitmap, bitmap.Height-1) && ImageTools.IsRowWhite(bitmap, bitmap.Height-64) && ImageTools.IsRowWhite(bitmap, bitmap.Height-23) && ImageTools.IsRowWhite(bitmap, bitmap.Height-43) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-33) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-13) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-53)
			)
			{
				return ImageType.Large;
			}

			if(ImageTools.IsRowWhite(bitmap, bitmap.Height-1) && ImageTools.IsRowWhite(bitmap, bitmap.Height-43) && ImageTools.IsRowWhite(bitmap, bitmap.Height-23) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-13) && !ImageTools.IsRowWhite(bitmap, bitmap.Height-32))
			{
				return ImageType.Medium;
			}

			return ImageType.None;
		}
		catch{
			// A file that cannot be loaded, or any exception from the row checks, yields None.
			return ImageType.None;
		}
		finally{
			if(bitmap != null){
				bitmap.Dispose();
			}
		}
	}

	#endregion Public Methods

}
