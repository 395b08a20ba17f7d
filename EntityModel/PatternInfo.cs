/*
 * Holds one pattern record and derives display names and a default file name from it. The record
 * covers its vehicle (make, model, trim and years), type, author, kit details, files, links,
 * review state and audit data. Properties marked with the history attributes expose flattened
 * strings that return null when there is nothing to show. The constructor fills most reference
 * properties with empty objects, which lets the guarded getters skip some checks. Several titles
 * index Years and dereference the model, make, trim and type directly, so they need those objects
 * present and at least one year.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANDAVEL.Client.EntityModel.Attributes;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class PatternInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// The constructor sets this to the first 25 characters of Id's hyphenated string form.
        /// </summary>
        [HistoryItemObjectID]
        public string PatternID { get; set; }

        public StorageType StorageId { get; set; }

        public string FDCode { get; set; }

        public string FileName { get; set; }

        public string SourceFileName { get; set; }

        [HistoryItemAttr]
        public bool Active { get; set; }

        public bool Updated { get; set; }

        public bool Refreshed { get; set; }

        public ModelInfo VehicleModel { get; set; }

        public ModelTrimLevelInfo VehicleTrimLevel { get; set; }

        [HistoryItemAttr]
        public string Make
        {
            get
            {
                // Checks each level in turn, so a missing model, a missing make or an empty make
                // name all yield null.
                if (this.VehicleModel != null
                    && this.VehicleModel.Make != null
                    && !string.IsNullOrEmpty(this.VehicleModel.Make.Name))
                    return this.VehicleModel.Make.Name;

                return null;
            }
        }

        [HistoryItemAttr]
        public string Model
        {
            get
            {
                if (this.VehicleModel != null
                    && !string.IsNullOrEmpty(this.VehicleModel.Name))
                    return this.VehicleModel.Name;

                return null;
            }
        }

        [HistoryItemAttr]
        public string Trim
        {
            get
            {
                if (this.VehicleTrimLevel != null
                    && !string.IsNullOrEmpty(this.VehicleTrimLevel.Name))
                    return this.VehicleTrimLevel.Name;

                return null;
            }
        }

        public KitDetailsInfo KitDetails { get; set; }

        [HistoryItemAttr]
        public string KitDetailsStr
        {
            get
            {
                // KitDetails.ToString results that are null, empty or whitespace-only all map to
                // null.
                var val = this.KitDetails == null ? null : this.KitDetails.ToString();

                if (!string.IsNullOrWhiteSpace(val))
                    return val;

                return null;
            }
        }

        /// <summary>
        /// Old field
        /// </summary>
        [HistoryItemAttr]
        public string Description { get; set; }

        [HistoryItemAttr]
        public PatternTypeInfo Type { get; set; }

        [HistoryItemAttr]
        public AuthorInfo Author { get; set; }

        public List<int> Years { get; set; }

        public int SelectedYear { get; set; }

        [HistoryItemAttr]
        public string YearRange
        {
            get
            {
                // Needs at least two entries, so a single year yields null. It takes the first and
                // last entries as stored, without sorting; for example, Years [2015, 2016, 2018]
                // gives "2015-2018".
                if (this.Years.Count >= 2)
                    return string.Format("{0}-{1}", this.Years[0], this.Years[this.Years.Count - 1]);

                return null;
            }
        }

        [HistoryItemAttr]
        public string Tips { get; set; }

        [HistoryItemAttr]
        public string Warning { get; set; }

        /// <summary>
        /// Old field
        /// </summary>
        public byte[] FileData { get; set; }

        public bool Conflict { get; set; }

        public bool Valid { get; set; }

        public PatternState State { get; set; }

        public bool FileExists { get; set; }

        public PatternLinksCollection Links { get; set; }

        [HistoryItemAttr]
        public string LinkedPatterns
        {
            get
            {
                // Joins each link's ToString with "; ". A null or empty collection gives null
                // rather than an empty string.
                if (this.Links != null && this.Links.Any())
                    return string.Join("; ", this.Links.Select(x => { return x.ToString(); }));

                return null;
            }
        }

        public List<PatternFileInfo> Files { get; set; }
        public bool IsTemporary { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public string CreatedBy { get; set; }
        public string LastModifiedBy { get; set; }
        public Guid FDImageId { get; set; }
        public string FDImageFileExt { get; set; }
        public string PreviewURL { get; set; }
        public byte[] PreviewBytes { get; set; }
        public bool HasComment { get; set; }
        public Guid Id { get; set; }
        public List<string> Errors { get; set; }
        public LocationInfo Publisher { get; set; }
        public string Notes { get; set; }
        public DateTime? LastFModDate { get; set; }

        public string DisplayName
        {
            get
            {
                // Returns empty when the make name is empty or there are no years. This check
                // still reads VehicleModel.Make.Name directly, so the model and its make must be
                // set.
                if (string.IsNullOrEmpty(VehicleModel.Make.Name) || this.Years == null || this.Years.Count == 0) return string.Empty;

                // For example, FDCode "123", make "Ford", model "Focus", trim "SE", Years [2015,
                // 2018] and type "S" give "(123) Ford Focus SE 2015-2018 [S]". PadLeft(2, '0')
                // pads only single-digit years, so 5 becomes "05".
                return string.Format("({0}) {1} {2} {3} {4}-{5} [{6}]",
                    FDCode,
                    VehicleModel.Make.Name,
                    VehicleModel.Name,
                    VehicleTrimLevel.Name,
                    this.Years[0].ToString().PadLeft(2, '0'),
                    this.Years[this.Years.Count - 1].ToString().PadLeft(2, '0'),
                    Type.ShortName);
            }
        }

        public string FDTitle
        {
            get
            {
                // When SelectedYear is 0, the last entry of Years is used instead. This needs a
                // non-empty Years list and non-null model, make and type.
                return string.Format("{0} {1} ({2}) - {3} ({4})",
                    VehicleModel.Make.Name,
                    VehicleModel.Name,
                    Type.ShortName,
                    SelectedYear == 0 ? Years[Years.Count - 1] : SelectedYear,
                    FDCode);
            }
        }

        public string DisplayName2
        {
            get
            {
                // Builds the name only from the parts that are present, skipping null or empty
                // ones. The model name is added only when the make name is present. Years must
                // still be non-null.
                var parts = new List<string>();
                if (this.VehicleModel != null
                    && this.VehicleModel.Make != null
                    && !string.IsNullOrEmpty(this.VehicleModel.Make.Name))
                {
                    parts.Add(this.VehicleModel.Make.Name);

                    if (!string.IsNullOrEmpty(this.VehicleModel.Name))
                        parts.Add(this.VehicleModel.Name);

                }

                if (this.VehicleTrimLevel != null
                    && !string.IsNullOrEmpty(this.VehicleTrimLevel.Name))
                    parts.Add(this.VehicleTrimLevel.Name);

                // A first year of 0 or below leaves out the range. Otherwise the first and last
                // entries are added, for example "2015-2018", or "2015-2015" when there is only
                // one year.
                if (this.Years.Count > 0 && this.Years[0] > 0)
                    parts.Add(string.Format("{0}-{1}", this.Years[0], this.Years[this.Years.Count - 1]));

                if (this.Type != null && !string.IsNullOrEmpty(Type.ShortName))
                    parts.Add(this.Type.ShortName);

                return string.Join(" ", parts.ToArray());
            }
        }

        public string FDTemplateTitle
        {
            get
            {
                // Returns empty when the make name is empty; otherwise it returns the cut log
                // title.
                if (string.IsNullOrEmpty(VehicleModel.Make.Name)) return string.Empty;

                return FDCutLogTitle;
            }
        }

        public string FDCutLogTitle
        {
            get
            {
                // For example, make "Ford", model "Focus", trim "SE", SelectedYear 0 with Years
                // [2015, 2018], type "S" and FDCode "123" give "Ford_Focus_SE_2018_[S]_(123)".
                return string.Format("{0}_{1}_{2}_{3}_[{4}]_({5})",
                    VehicleModel.Make.Name,
                    VehicleModel.Name,
                    VehicleTrimLevel.Name,
                    SelectedYear == 0 ? Years[Years.Count - 1] : SelectedYear,
                    Type.ShortName,
                    FDCode);
            }
        }

        public string VehicleName
        {
            get
            {
                // Always uses the last entry of Years and ignores SelectedYear. It needs the
                // model, make and trim to be set and Years to be non-empty.
                return string.Format("{0} {1} {2} {3}", VehicleModel.Make.Name,
                                                        VehicleModel.Name,
                                                        VehicleTrimLevel.Name, Years[Years.Count - 1]);
            }
        }

        public override string ToString()
        {
            return this.DisplayName;
        }

        public double Rating { get; set; }

        public DateTime PublishDate { get; set; }

        public string ErrorMsg { get; set; }

        public string DefaultFileExt
        {
            get
            {
                // Taken from DefaultFilename with the dot removed and upper-cased, so "abc.fda"
                // gives "FDA".
                var filename = this.DefaultFilename;

                if (!string.IsNullOrEmpty(filename))
                    return System.IO.Path.GetExtension(filename).Replace(".", string.Empty).ToUpper();

                return string.Empty;
            }
        }

        public string DefaultFilename
        {
            get
            {
                // Tries, in order: a file flagged SuitFD, then a file whose extension is a key of
                // FileExtensions.FDExtensions(), then the first file. The chosen file supplies
                // only its extension; the base name is always FDImageId.
                var filename = string.Empty;

                if (this.Files != null && this.Files.Count > 0)
                {
                    var token = this.Files.Find(f => f.SuitFD);

                    if (token == null)
                        token = this.Files.Find(f => FileExtensions.FDExtensions().Keys.Contains(System.IO.Path.GetExtension(f.FileName).Replace(".", string.Empty).ToUpper()));

                    if (token == null)
                        token = this.Files[0];

                    // GetExtension keeps the leading dot, so the result is the Guid followed by
                    // that extension. A chosen file with no extension yields the bare Guid string.
                    if (token != null)
                        filename = string.Format("{0}{1}", this.FDImageId.ToString(), System.IO.Path.GetExtension(token.FileName));
                }

                // Reached only when no file produced a name. The format inserts the dot before
                // FDImageFileExt.
                if (string.IsNullOrEmpty(filename) && !string.IsNullOrEmpty(this.FDImageFileExt))
                    filename = string.Format("{0}.{1}", this.FDImageId.ToString(), this.FDImageFileExt);

                if (string.IsNullOrEmpty(filename))
                {
                    var ext = "FDU"; // "G", "V", "F" - Unknown type - Used [FDU] extension 

                    // string.Contains tests the short name as a substring of "SL", so "S", "L" and
                    // "SL" select FDA. An empty ShortName, as set by the PatternTypeInfo
                    // constructor, is also contained and selects FDA. A null Type or ShortName
                    // throws.
                    if ("SL".Contains(this.Type.ShortName))
                        ext = "FDA";						// "S", "L" - Type Auto - Used [FDA] extension 

                    filename = string.Format("{0}.{1}", this.FDImageId.ToString(), ext);
                }

                return filename;
            }
        }

        public ErrorEnum ErrorCode { get; set; }

        [HistoryItemAttr]
        public bool Blamed { get; set; }

        public DateTime BlameDate { get; set; }

        [HistoryItemAttr]
        public bool Fixed { get; set; }

        public DateTime FixDate { get; set; }

        public bool FileChanged { get; set; }

        public List<CommentInfo> Comments { get; set; }

        public DescriptionInfo Description2 { get; set; }

        public int FileVersion { get; set; }

        public PatternInfo()
            : base()
        {
            // Id must be created first because PatternID is cut from its string form on the next
            // lines.
            this.Id = Guid.NewGuid();
            ErrorCode = ErrorEnum.NoError;
            PatternID = this.Id.ToString().Substring(0, 25);
            FDImageId = Guid.Empty;

            FDCode = string.Empty;
            FileName = string.Empty;
            SourceFileName = string.Empty;

            Active = true;
            // Description2 starts null, unlike the other description fields, so readers must check
            // it.
            Description2 = null;
            Description = string.Empty;
            Tips = string.Empty;

            FileExists = false;
            Valid = false;

            Type = new PatternTypeInfo();
            VehicleModel = new ModelInfo();

            Years = new List<int>();
            KitDetails = new KitDetailsInfo();
            Author = new AuthorInfo();
            Links = new PatternLinksCollection();
            Files = new List<PatternFileInfo>();
            IsTemporary = false;
            HasComment = false;

            VehicleModel = new ModelInfo();
            VehicleTrimLevel = new ModelTrimLevelInfo();

            Rating = 0.0;
            Publisher = null;

            // New patterns default to local storage until StorageId is changed.
            StorageId = StorageType.LANDAVELLocal;

            this.Blamed = false;
            this.BlameDate = new DateTime(1900, 01, 01);
            this.Fixed = false;
            this.FixDate = new DateTime(1900, 01, 01);

            this.Comments = new List<CommentInfo>();
        }
    }
}
