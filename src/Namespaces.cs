// Namespaces that the business-logic files name in using lines but take nothing from.

namespace Bralerio.Shared.CommonLibrary
{
}

namespace Bralerio.Shared.VMGold.MF.Common
{
}

namespace Bralerio.Shared.Report.CommonLibrary
{
}

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.CommonLib
{
}

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.MFCommonLib
{
}

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.DEMasterDetailExtended
{
}
