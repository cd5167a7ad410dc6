namespace VelriTo
{
    /// <summary>
    /// A row of the nodesUS / nodesUK tables, as Dapper fills it.
    /// </summary>
    public class DisplayNode
    {
        public string NodeId { get; set; }
        public string Name { get; set; }
        public string SearchIndex { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string Level4 { get; set; }
        public string Level5 { get; set; }
        public string Level6 { get; set; }
        public string Level7 { get; set; }
        public string Level8 { get; set; }
    }
}
