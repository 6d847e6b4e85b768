namespace BrateRel.vt.root
{
    /// <summary>
    /// Garage screen model plus change-tracking holders. GarageModel.HomeCarModelInfo is an
    /// ordinary method, not a constructor, so carModelInfo stays null until it or a caller sets it.
    /// CarChange.Reset clears only the base ResInfo; the four master id strings keep their values.
    /// </summary>
    public class GarageModel
	{
		public HomeCarModelInfo carModelInfo { get; set; }//車の情報
        public void HomeCarModelInfo()
        {
            carModelInfo = new HomeCarModelInfo();
        }
    }
	public class CarChange
	{
		public ResInfo carMainBase = new ResInfo();//base
		public string bumperMasterId = string.Empty;
		public string rollerMasterId = string.Empty;
		public string tireMasterId = string.Empty;
		public string wheelMasterId = string.Empty;
		public void Reset()
		{
			carMainBase.Reset();
		}
	}
	public class ResInfo
	{
		public string masterId = string.Empty;
		public bool changeFlag = false;
		public void Reset()
		{
			masterId = string.Empty;
			changeFlag = false;
		}
	}
}
