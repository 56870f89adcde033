namespace calravia.TiAxoluteOutdoor
{
    /// <summary>Pages of the PlantType dialog: plant type, then (residence) the call mode.</summary>
    public enum PlantTypeStep { projectModeStep, projectMode2Step }
}
