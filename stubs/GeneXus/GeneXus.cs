/* Stand-in for the GeneXus .NET runtime, which no registry here serves: only the members that the
   Intranet backend calls, written from those callers. Data stores run on PostgreSQL through Npgsql. */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using Npgsql;
namespace GeneXus.Resources { }
namespace GeneXus.Cryptography { }
namespace GeneXus.XML { }
namespace GeneXus.Search { }
namespace GeneXus.Http.Client { }
namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;
      public abstract void initialize( ) ;

      public abstract void cleanup( ) ;

      protected void exitApplication( )
      {
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = CultureInfo.CurrentCulture ;
         return state => {
            CultureInfo.CurrentCulture = culture;
            callback( state);
         } ;
      }

   }

}
namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      IGxDataStore GetDataStore( string name ) ;
      void SetDefaultTheme( string theme ) ;
      void SetSubmitInitialConfig( IGxContext context ) ;
      void CloseConnections( ) ;
   }

   public class GxContext : IGxContext
   {
      public Dictionary<string, IGxDataStore> DataStores = new Dictionary<string, IGxDataStore>( ) ;
      public string Theme ;
      public short Gx_err { get; set; }
      public IGxDataStore GetDataStore( string name )
      {
         return DataStores[name] ;
      }

      public void SetDefaultTheme( string theme )
      {
         Theme = theme;
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         Theme = ((GxContext)context).Theme;
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in DataStores.Values )
         {
            ds.CloseConnection();
         }
      }

   }

}
namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      NpgsqlConnection Connection { get; }
      void CloseConnection( ) ;
   }

   public class GxDataStore : IGxDataStore
   {
      private string connectionString ;
      private NpgsqlConnection connection ;
      public GxDataStore( string connectionString )
      {
         this.connectionString = connectionString;
      }

      public NpgsqlConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new NpgsqlConnection( connectionString);
               connection.Open();
            }
            return connection ;
         }

      }

      public void CloseConnection( )
      {
         connection?.Dispose();
         connection = null;
      }

   }

}
namespace GeneXus.Data.NTier
{
   public class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         using JsonDocument settings = JsonDocument.Parse( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "appsettings.json")));
         foreach ( JsonProperty store in settings.RootElement.GetProperty( "DataStores").EnumerateObject() )
         {
            ((GxContext)context).DataStores[store.Name] = new GxDataStore( store.Value.GetString());
         }
      }

   }

   public interface IDataStoreHelper
   {
      string[] getCursors( ) ;
      void getResults( int cursor ,
                       IDataRecord rslt ,
                       Object[] buf ) ;
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor ,
                    Object[] parms ) ;
      void readNext( int cursor ) ;
      short getStatus( int cursor ) ;
      void close( int cursor ) ;
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private IGxContext context ;
      private IDataStoreHelper helper ;
      private Object[][] buffers ;
      private NpgsqlDataReader[] readers ;
      private short[] status ;
      public DataStoreProvider( IGxContext context ,
                                IDataStoreHelper helper ,
                                Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         readers = new NpgsqlDataReader[buffers.Length];
         status = new short[buffers.Length];
      }

      public void execute( int cursor ,
                           Object[] parms )
      {
         NpgsqlCommand cmd = new NpgsqlCommand( helper.getCursors()[cursor], context.GetDataStore( "Default").Connection);
         foreach ( Object parm in parms )
         {
            cmd.Parameters.Add( new NpgsqlParameter { Value = parm });
         }
         readers[cursor] = cmd.ExecuteReader();
         readNext( cursor);
      }

      public void readNext( int cursor )
      {
         status[cursor] = (short)(readers[cursor].Read() ? 0 : 101);
         if ( status[cursor] == 0 )
         {
            helper.getResults( cursor, readers[cursor], buffers[cursor]);
         }
      }

      public short getStatus( int cursor )
      {
         return status[cursor] ;
      }

      public void close( int cursor )
      {
         readers[cursor]?.Dispose();
         readers[cursor] = null;
      }

   }

}
namespace GeneXus.Utils
{
   public class GXBaseCollection<T> : List<T>
   {
      public GXBaseCollection( IGxContext context ,
                               string type ,
                               string nameSpace )
      {
      }

      public void Add( T item ,
                       int idx )
      {
         if ( idx == 0 )
         {
            Add( item);
         }
         else
         {
            Insert( idx-1, item);
         }
      }

   }

   public class GXUtil
   {
      public static void SaveToEventLog( string source ,
                                         Exception e )
      {
         Console.Error.WriteLine( source+": "+e);
      }

   }

}
