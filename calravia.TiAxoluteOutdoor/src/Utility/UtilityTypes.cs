namespace calravia.TiAxoluteOutdoor.Utility
{
    /// <summary>Outcome of a background operation run through WaitForm.</summary>
    public enum Result { ok, error, cancelled }

    /// <summary>Range rules of IpAddressForm: an address or a subnet mask.</summary>
    public enum IPType { classicIP, mask }

    /// <summary>Which Ethernet setting IpAddressForm edits.</summary>
    public enum IPSubType { ip, mask, router }

    /// <summary>Single address, or the low or high end of a range (PropertyValidatorAddress).</summary>
    public enum AddressBound { Single, Lower, Upper }

    /// <summary>Codes of the tree-building errors (BTException codes, see ErrorCodes).</summary>
    public enum ICABTException { INIT_NODES = 1000, PROGRAMMING_TREE_NODES = 1001 }

    /// <summary>Page error codes under the names the pages use: 1009 reading the values, 1006 drawing,
    /// 1007 filling a list, 1008 applying a change (the numbers the other pages write).</summary>
    public static class BTExceptionConstants
    {
        public const int CannotFillNodeValues = 1009, ERRID_NODATAINFILE = 1009;
        public const int CannotPopulatePropertyGrid = 1006, PRP_CANT_BE_DRAWN = 1006, ERRID_DRAWEXCEPTION = 1006;
        public const int CannotChangePropObjValues = 1007, PRP_SET_COMBOBOX_VALUE = 1007;
        public const int CannotChangeNodeValue = 1008, PRP_CANT_BE_MODIFIED = 1008, ERRID_ONPROPERTYCHANGED = 1008;
    }

    public static class BTExceptionCode
    {
        public const int FillFormFromModelFailure = 1009, PopulateFormFromModelFailure = 1006, UnknownException = 1008;
    }

    /// <summary>Homepage image errors; their texts take the limits as arguments.</summary>
    public static class BTExceptionInternal
    {
        public const int WrongHomepageImageFormat = 3001, WrongImageDimensions = 3002, WrongHomepageImageSize = 3003;
    }
}
