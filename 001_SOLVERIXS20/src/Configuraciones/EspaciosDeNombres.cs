// Espacios de nombres que los using del proyecto nombran y que aún no tienen tipos.
namespace SOLVERIX.S20.Configuraciones.Entidades.Enumeraciones { }
namespace SOLVERIX.S20.Integracion.Registro { }
namespace SOLVERIX.S20.Integracion.Entidades.Enumeraciones { }
namespace SOLVERIX.S20.Presentacion.Vistas.Entidades { }
