// Namespaces that the files import but that hold nothing they use (the originals were other projects of the ERP).
// Declared empty so that those using lines compile.
namespace EntradaNF.Classes { }
namespace EntradaNF.classes { }
namespace EntradaNF.buscas { }
namespace BD { }
namespace CrystalDecisions.CrystalReports.Engine { }
namespace CrystalDecisions.Shared { }
namespace DanfeCsharp.Model { }
namespace DanfeCsharp.Service { }
namespace Entrada { }
namespace Mail { }
namespace NotaFiscal.LayoutNFe { }
namespace Sintegra { }
namespace SmallUtils { }
namespace TextoPadrao { }
namespace DRADATO.Controles { }
namespace Ecommerce { }
namespace DadosMestre { }
namespace JalroNia.auxiliar { }
namespace JalroNia_XML { }
namespace FiscaisNFe { }
namespace CadastrosBasicos.Transportadora { }
namespace Launcher { }
