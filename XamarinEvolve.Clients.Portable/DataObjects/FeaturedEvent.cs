namespace XamarinEvolve.DataObjects
{
    /// <summary>
    /// One "VEVENT" entry of the timetable feed; the names match the feed's keys, without case.
    /// </summary>
    public class FeaturedEvent
    {
        public string Uid { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public string DtStart { get; set; }
        public string DtEnd { get; set; }
    }
}
