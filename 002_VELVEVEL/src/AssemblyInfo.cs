using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Pruebas")]
