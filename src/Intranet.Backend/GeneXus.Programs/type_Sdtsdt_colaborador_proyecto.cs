/*
 * Holds one row of a project's collaborator list: a user, a name, a role and a decimal hour count.
 * Each public property reads or writes its own protected backing field and does nothing else, so
 * values pass through unchecked. The example program and the tests read these objects only through
 * the properties. The constructor sets the string fields and never touches the hours field.
 */
using System;
using GeneXus.Application;
namespace GeneXus.Programs
{
   public class Sdtsdt_colaborador_proyecto
   {
      public Sdtsdt_colaborador_proyecto( IGxContext context )
      {
         // The strings start as "" rather than null, so a field that is never set reads back as an
         // empty value in the example's concatenation and in the test's tuple comparison. The test
         // expects "" for a task whose name is NULL.
         gxTv_Sdtsdt_colaborador_proyecto_Usuario = "";
         gxTv_Sdtsdt_colaborador_proyecto_Nombre = "";
         gxTv_Sdtsdt_colaborador_proyecto_Cargo = "";
      }

      public string gxTpr_Usuario
      {
         get {
            return gxTv_Sdtsdt_colaborador_proyecto_Usuario ;
         }

         set {
            gxTv_Sdtsdt_colaborador_proyecto_Usuario = value;
         }

      }

      public string gxTpr_Nombre
      {
         get {
            return gxTv_Sdtsdt_colaborador_proyecto_Nombre ;
         }

         set {
            gxTv_Sdtsdt_colaborador_proyecto_Nombre = value;
         }

      }

      public string gxTpr_Cargo
      {
         get {
            return gxTv_Sdtsdt_colaborador_proyecto_Cargo ;
         }

         set {
            gxTv_Sdtsdt_colaborador_proyecto_Cargo = value;
         }

      }

      public decimal gxTpr_Horas
      {
         get {
            return gxTv_Sdtsdt_colaborador_proyecto_Horas ;
         }

         set {
            gxTv_Sdtsdt_colaborador_proyecto_Horas = value;
         }

      }

      protected string gxTv_Sdtsdt_colaborador_proyecto_Usuario ;
      protected string gxTv_Sdtsdt_colaborador_proyecto_Nombre ;
      protected string gxTv_Sdtsdt_colaborador_proyecto_Cargo ;
      /// <summary>
      /// Not set in the constructor, so it starts at decimal's default of 0m. That is the value the
      /// test expects for an activity whose hours are NULL.
      /// </summary>
      protected decimal gxTv_Sdtsdt_colaborador_proyecto_Horas ;
   }

}
