/*
 * Prices a vehicle job of up to three cuts by pairing each cut with the narrowest selected
 * material that is wide enough for it. The cuts and their materials live in the SCarMaterial
 * struct, which the full constructor or ApplyNewMaterialCollection fills. Both finish by calling
 * RecalculateVariables, which derives each side's length, width, square footage and per-foot
 * price, the overall price per square foot and the total cost. Options is reloaded on every
 * recalculation, so a changed LengthAddition takes effect on the next call.
 */
using System;

namespace Accounting.ClassLibrary
{
    public class CostItem
    {
        private string _CarName = "";
        private string _Make = "";
        private string _Title = "";
        private double _FsideWidth = 0;
        private double _FsideLength = 0;
        private double _RsideWidth = 0;
        private double _RsideLength = 0;
        private double _BsideWidth = 0;
        private double _BsideLength = 0;
        private double _FPriceFoot = 0;
        private double _RPriceFoot = 0;
        private double _BPriceFoot = 0;
        private double _FSQFT = 0;
        private double _RSQFT = 0;
        private double _BSQFT = 0;
        private decimal _SQFTprice = 0;
        private decimal _TotalCost = 0;
        private SCarMaterial _CarMaterial = new SCarMaterial();

        /// <summary>
        /// Built whenever a CostItem is constructed, so Program.CurrentUser must already be set by
        /// then.
        /// </summary>
        private Options _options = new Options(Program.CurrentUser.Username);

        #region Accesors

        public string CarName
        {
            get { return _CarName; }
            set { _CarName = value; }
        }
        public string Make
        {
            get { return _Make; }
            set { _Make = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public double FsideWidth
        {
            get { return _FsideWidth; }
            set { _FsideWidth = value; }
        }
        public double FsideLength
        {
            get { return _FsideLength; }
            set { _FsideLength = value; }
        }
        public double RsideWidth
        {
            get { return _RsideWidth; }
            set { _RsideWidth = value; }
        }
        public double RsideLength
        {
            get { return _RsideLength; }
            set { _RsideLength = value; }
        }
        public double BsideWidth
        {
            get { return _BsideWidth; }
            set { _BsideWidth = value; }
        }
        public double BsideLength
        {
            get { return _BsideLength; }
            set { _BsideLength = value; }
        }
        public double FSQFT
        {
            get { return _FSQFT; }
            set { _FSQFT = value; }
        }
        public double RSQFT
        {
            get { return _RSQFT; }
            set { _RSQFT = value; }
        }
        public double BSQFT
        {
            get { return _BSQFT; }
            set { _BSQFT = value; }
        }
        public decimal SQFTprice
        {
            get { return _SQFTprice; }
            set { _SQFTprice = value; }
        }
        public decimal TotalCost
        {
            get { return _TotalCost; }
            set { _TotalCost = value; }
        }
        /// <summary>
        /// Changes made here persist because they write the _CarMaterial field itself; a copy
        /// obtained from CarMaterial is separate.
        /// </summary>
        public int Cut1Count 
        { 
            get { return _CarMaterial.Cut1Count; } 
            set { _CarMaterial.Cut1Count = value; } 
        }
        public int Cut2Count 
        {
            get { return _CarMaterial.Cut2Count; }
            set { _CarMaterial.Cut2Count = value; }
        }
        /// <summary>
        /// SCarMaterial is a struct, so the getter returns a copy. To change cuts or materials,
        /// assign the whole value back through the setter.
        /// </summary>
        public SCarMaterial CarMaterial 
        { 
            get { return _CarMaterial; } 
            set { _CarMaterial = value; } 
        }
        #endregion

        public CostItem()
        {

        }

        /// <summary>
        /// For each cut, keeps the narrowest material whose Width is at least the cut's Width. It
        /// starts from a width of 10000, so wider materials are never picked, and on equal widths
        /// the later entry wins. With materials 12, 18 and 24 and a cut of width 15, it chooses 18.
        /// cut1 must be set, since its Width is read without a null check. A null cut2 or cut3 is
        /// allowed and leaves that slot holding a fresh Material of width 10000, which
        /// RecalculateVariables ignores.
        /// </summary>
        public void ApplyNewMaterialCollection(MaterialCollection materialcoll)
        {
            Log.Write(this, "ApplyNewMaterialCollection");
            Material tempMaterial = new Material();
            bool isFound = false;
            tempMaterial.Width = 10000;
            if (materialcoll.Count == 0)
                throw new Exception("You should select at least one material!");
            for (int i = 0; i < materialcoll.Count; i++)
            {
                if (materialcoll[i].Width <= tempMaterial.Width && materialcoll[i].Width >= CarMaterial.cut1.Width)
                {
                    isFound = true;
                    tempMaterial = materialcoll[i];
                }
            }
            if (!isFound)
                throw new Exception("You cannot use these material with selected cuts!");
            _CarMaterial.material1 = tempMaterial;
            isFound = false;

            tempMaterial = new Material();
            tempMaterial.Width = 10000;
            for (int i = 0; i < materialcoll.Count; i++)
            {
                if (materialcoll[i].Width <= tempMaterial.Width && CarMaterial.cut2 != null && materialcoll[i].Width >= CarMaterial.cut2.Width)
                {
                    isFound = true;
                    tempMaterial = materialcoll[i];
                }
            }
            if (!isFound && CarMaterial.cut2 != null)
                throw new Exception("You cannot use these material with selected cuts!");
            _CarMaterial.material2 = tempMaterial;

            isFound = false;
            tempMaterial = new Material();
            tempMaterial.Width = 10000;
            for (int i = 0; i < materialcoll.Count; i++)
            {
                if (materialcoll[i].Width <= tempMaterial.Width && CarMaterial.cut3 != null && materialcoll[i].Width >= CarMaterial.cut3.Width)
                {
                    isFound = true;
                    tempMaterial = materialcoll[i];
                }
            }
            if (!isFound && CarMaterial.cut3 != null)
                throw new Exception("You cannot use these material with selected cuts!");
            _CarMaterial.material3 = tempMaterial;
            isFound = false;
            tempMaterial = new Material();
            tempMaterial.Width = 10000;
            RecalculateVariables();
        }
        /// <summary>
        /// Each side's length is its cut Length plus LengthAddition, divided by 12. Square footage
        /// multiplies that length by width/12 and by the cut count, and cost multiplies length by
        /// PriceFoot and count, with the third cut counted once. Example: cut1 Length 60,
        /// LengthAddition 12, Width 24, PriceFoot 1.5 and Cut1Count 2 give length 6, FSQFT
        /// 6*(24*2/12)=24 and cost 6*1.5*2=18.
        /// </summary>
        public void RecalculateVariables()
        {
            Log.Write(this, "RecalculateVariables");
            _options.LoadOptionsSettings();
            // Fields for a side whose cut is null are not touched, so they keep any earlier
            // values, which are zero on a new object.
            if (CarMaterial.cut1!=null)
            {
                
                    _FsideWidth = CarMaterial.material1.Width;
                    _FsideLength = ((double)CarMaterial.cut1.Length + (double)_options.LengthAddition) / 12;
                    _FPriceFoot = CarMaterial.material1.PriceFoot;
                
            }
            if (CarMaterial.cut2 != null)
            {
                
                _RsideWidth = CarMaterial.material2.Width;
                _RsideLength = ((double)CarMaterial.cut2.Length  + (double)_options.LengthAddition)/ 12;
                _RPriceFoot = CarMaterial.material2.PriceFoot;
                
            }
            if (CarMaterial.cut3 != null)
            {
                _BsideWidth = CarMaterial.material3.Width;
                _BsideLength = ((double)CarMaterial.cut3.Length + (double)_options.LengthAddition) / 12;
                _BPriceFoot = CarMaterial.material3.PriceFoot;
            }
            _FSQFT = _FsideLength * (_FsideWidth * CarMaterial.Cut1Count / 12);
            _RSQFT = _RsideLength * (_RsideWidth * CarMaterial.Cut2Count / 12);
            _BSQFT = _BsideLength * (_BsideWidth / 12);
            // SQFTprice is total cost divided by total square footage, and is set to 0 when the
            // footage sums to zero to avoid dividing by zero. With only the side from the example
            // above, it is 18/24=0.75.
            if (_FSQFT + _RSQFT + _BSQFT == 0)
                _SQFTprice = 0;
            else
                _SQFTprice = Convert.ToDecimal((_FsideLength * _FPriceFoot * CarMaterial.Cut1Count
                                               + _RsideLength * _RPriceFoot * CarMaterial.Cut2Count
                                               + _BsideLength * _BPriceFoot) / (_FSQFT + _RSQFT + _BSQFT));
            _TotalCost = Convert.ToDecimal(_FsideLength * _FPriceFoot * CarMaterial.Cut1Count
                                            + _RsideLength * _RPriceFoot * CarMaterial.Cut2Count
                                            + _BsideLength * _BPriceFoot);
        }
        /// <summary>
        /// Matches each cut in cutcoll to the narrowest fitting material, as
        /// ApplyNewMaterialCollection does. The first three cuts fill cut1 to cut3, and any later
        /// cuts are only checked for a fit. A cut with no fitting material throws before the counts
        /// are stored.
        /// </summary>
        public CostItem(string CarName, string Make, string Title, CutsCollection cutcoll, MaterialCollection materialcoll, int Cut1Count, int Cut2Count)
        {
            Log.Write(this, "CostItem");
            _CarName = CarName;
            _Make = Make;
            _Title = Title;

            bool isFound = false;
            if (materialcoll.Count==0)
                throw new Exception("You should select at least one material!");
            for (int j = 0; j < cutcoll.Count; j++)
            {
                Material tempMaterial = new Material();
                tempMaterial.Width = 10000;
                isFound = false;
                for (int i = 0; i < materialcoll.Count; i++)
                {
                    if (materialcoll[i].Width <= tempMaterial.Width && materialcoll[i].Width >= cutcoll[j].Width)
                    {
                        isFound = true;
                        tempMaterial = materialcoll[i];
                    }
                }
                if (!isFound)
                    throw new Exception("You cannot use these Cuts with selected material collection!");
                if (j == 0)
                {
                    _CarMaterial.cut1 = cutcoll[j];
                    _CarMaterial.material1 = tempMaterial;
                }
                if (j == 1)
                {
                    _CarMaterial.cut2 = cutcoll[j];
                    _CarMaterial.material2 = tempMaterial;
                }
                if (j == 2)
                {
                    _CarMaterial.cut3 = cutcoll[j];
                    _CarMaterial.material3 = tempMaterial;
                }
            }
            _CarMaterial.Cut1Count=Cut1Count;
            _CarMaterial.Cut2Count = Cut2Count;
            RecalculateVariables();
        }
        /// <summary>
        /// Holds up to three cuts with their chosen materials. Cut1Count and Cut2Count multiply the
        /// first two sides, and the third side has no count.
        /// </summary>
        public struct SCarMaterial
        {
            public Cuts cut1;
            public Cuts cut2;
            public Cuts cut3;
            public Material material1;
            public Material material2;
            public Material material3;
            public int Cut1Count;
            public int Cut2Count;
        }
    }

    
}
