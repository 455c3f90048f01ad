/*
 * Prints the user, name, role and hours of each item that the procedure returns for the first
 * command-line argument, separated by tabs.
 */
using System;
using GeneXus.Programs;

foreach ( Sdtsdt_colaborador_proyecto item in new prc_llenar_sdt_colaborador_proyecto( ).executeUdp( args[0] ) )
{
   Console.WriteLine( item.gxTpr_Usuario+"\t"+item.gxTpr_Nombre+"\t"+item.gxTpr_Cargo+"\t"+item.gxTpr_Horas);
}
