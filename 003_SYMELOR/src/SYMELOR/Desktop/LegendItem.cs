/*
 * Legend entries pair a fill color and hatch pattern with a description; LegendRecord keeps only
 * those three fields, leaving out the item list and alpha value.
 */
namespace SYMELOR.Desktop {
	using System.Collections.Generic;
	using System.Drawing; // Font, Color, 
	using System.Drawing.Drawing2D; 
	using System.Xml.Serialization;


	public class LegendItem {
		public Color Color;
		public HatchStyle HatchStyle;
		public List<string> Items = new List<string>();
		public string Description = "";
		// alpa-Wert wird für die Berechnung der Transparenz gebraucht
		public int baseAlpha = 255;
	}


    public class LegendRecord {
        public Color Color;
        public HatchStyle HatchStyle;
        public string Description = "";

		public LegendRecord() {

			}

		/// <summary>
		/// Copies field by field from li, which must not be null, since its members are read
		/// directly.
		/// </summary>
		public LegendRecord(LegendItem li) {
			this.Color = li.Color;
			this.HatchStyle = li.HatchStyle;
			this.Description = li.Description;
			}
    	}
	}
