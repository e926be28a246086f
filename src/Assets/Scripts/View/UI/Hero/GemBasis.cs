/*
 * Holds the state of one gem slot: the gem and cell IDs, an open flag, a position, whether the bag
 * holds a gem that fits, the gem and cell-type table rows, and the gem's property bonuses. It is
 * plain storage, and Gem fills it from the tables.
 */
using System.Collections.Generic;

namespace Assets.Scripts.View.UI.Hero {
	public class GemBasis {
		private int gemID;
		private bool openGem;
		private int pos;
		private int cellID;
		private bool haveGem;
		/// <summary>
		/// Both row fields start as new, empty rows, so GemDB and CellTypeDB stay non-null until a
		/// setter replaces them.
		/// </summary>
		private SanGuo.DB.Gem gemDB = new SanGuo.DB.Gem ();
		private SanGuo.DB.GemCellType cellTypeDB = new SanGuo.DB.GemCellType ();
		private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> gemProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> ();

		public GemBasis () {
		}

		public SanGuo.DB.Gem GemDB {
			get {
				return gemDB;
			}
			set {
				gemDB = value;
			}
		}

		public SanGuo.DB.GemCellType CellTypeDB {
			get {
				return cellTypeDB;
			}
			set {
				cellTypeDB = value;
			}
		}

		public int GemID {
			get {
				return gemID;
			}
			set {
				gemID = value;
			}
		}

		public bool OpenGem {
			get {
				return openGem;
			}
			set {
				openGem = value;
			}
		}

		public int Pos {
			get {
				return pos;
			}
			set {
				pos = value;
			}
		}

		public int CellID {
			get {
				return cellID;
			}
			set {
				cellID = value;
			}
		}

		public bool HaveGem {
			get {
				return haveGem;
			}
			set {
				haveGem = value;
			}
		}

		public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> GemProperty {
			get {
				return gemProperty;
			}
			set {
				gemProperty = value;
			}
		}
	}
}
