/*
 * Panel whose size is set once from a bundled image and whose Paint handler draws that image
 * unscaled at its top-left corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NumberRoute.Properties;

namespace NumberRoute {
	
	internal class PicturePanel:Panel {
		private Image DisplayImage = Resources.OpeningImage; //原画像データです\\
		
		//パネル生成時に行う処理とサイズの決定をします、特に値を必要としません\\
		public PicturePanel() {
			Paint += PicturePanel_Paint;
			Size = new Size(DisplayImage.Width,DisplayImage.Height);
		}
		
		//出力される原画像の貼り付け処理をします\\
		private void PicturePanel_Paint(Object o, PaintEventArgs ea) {
			if (DisplayImage != null) {
				ea.Graphics.DrawImage(DisplayImage, 0, 0, DisplayImage.Width, DisplayImage.Height);
			}
		}
	}
}
