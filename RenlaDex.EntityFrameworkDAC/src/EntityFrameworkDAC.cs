/*
 * Wraps a WCF Data Services client context for one entity type T, naming the entity set after T's
 * class name, so a T named Activity uses the set "Activity". Each instance builds its own context,
 * so pending changes are never shared between instances. Create, Update and Delete only mark
 * entities in that context, and nothing is sent until SaveChanges or SaveChangesAsync posts every
 * pending mark in one batch. The Immediate variants save at once. Most failures are caught and
 * turned into a message by CreatErrorLogEntry instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Services.Client;
using System.Xml.Linq;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTRODatabaseWrapper;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accessible through EntityFramework for the given entity type
    /// </summary>
    public class EntityFrameworkDAC<T> where T : class
    {
        /// <summary>
        /// Tracks every entity added, attached or loaded through this instance; stays null when no
        /// service address is configured.
        /// </summary>
        protected GalridorModel _context = null;

        public EntityFrameworkDAC()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The address is read only here, so changing it later does not affect an instance that
            // already exists.
            if (DatabaseServiceWrapper.EntityFrameworkDataServiceAddress != null)
            {
                _context = new GalridorModel(DatabaseServiceWrapper.EntityFrameworkDataServiceAddress.Uri);
            }
        }

        #region BasicCommands

        public void Create(T entity)
        {
            try
            {
                // Only queues the insert in the context; it is sent by the next SaveChanges or
                // SaveChangesAsync.
                _context.AddObject(typeof(T).Name, entity);
            }
            catch (DataServiceRequestException ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void ImmediateCreate(T entity)
        {
            try
            {
                // SaveChanges without the batch option also sends any other changes already
                // pending in this context, not just this insert.
                _context.AddObject(typeof(T).Name, entity);
                _context.SaveChanges();
            }
            catch (DataServiceRequestException ex)
            {
                CreatErrorLogEntry(ex);
                // Detaching removes the failed insert from the context so a later SaveChanges does
                // not try to send it again.
                _context.Detach(entity);
            }
        }

        public T Read(Expression<Func<T, bool>> predicate)
        {
            try
            {
                // FirstOrDefault asks the service for the first match and gives null when nothing
                // matches; a swallowed query failure also ends in the null below.
                return _context.CreateQuery<T>(typeof(T).Name).
                    Where(predicate).FirstOrDefault();
            }
            catch (DataServiceQueryException)
            {
                //Supressing
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }

            return null;

        }

        public IEnumerable<T> ReadAll()
        {
            try
            {
                // Execute runs the request now, so service errors are caught here and give an
                // empty sequence.
                return _context.CreateQuery<T>(typeof(T).Name).Execute();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
                return Enumerable.Empty<T>();
            }
        }

        public IEnumerable<T> ReadAll(Expression<Func<T, bool>> predicate)
        {
            try
            {
                // Returns an unexecuted query: the request is sent only when the caller enumerates
                // it, so errors raised then are outside this try, and this catch returns null
                // rather than an empty sequence.
                return _context.CreateQuery<T>(typeof(T).Name).Where(predicate);
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
                return null;
            }
        }

        public void Update(T entity)
        {
            try
            {
                // UpdateObject needs a tracked entity, so an entity read through another context
                // or built by hand is attached first; Delete follows the same order.
                AttachEntityToContext(entity);
                _context.UpdateObject(entity);
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void ImmediateUpdate(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.UpdateObject(entity);
                _context.SaveChanges();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        /// <summary>
        /// This method does not delete the record but rather sets the entity state to delete
        /// To actually delete the record, call SaveChanges after 
        /// </summary>
        /// <param name="entity">actuall model object</param>
        public void Delete(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.DeleteObject(entity);
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void ImmediateDelete(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.DeleteObject(entity);
                _context.SaveChanges();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        /// <summary>
        /// Commits the state of all added / updated / deleted rows to the database
        /// </summary>
        public Result SaveChanges()
        {
            Result result = new Result();

            try
            {
                // Batch sends all pending inserts, updates and deletes as one request, so two
                // Create calls and one Delete become a single round trip.
                _context.SaveChanges(SaveChangesOptions.Batch);
                result.Success = true;
            }
            catch (Exception ex)
            {
                result = CreatErrorLogEntry(ex);
            }

            return result;
        }

        /// <summary>
        /// Success only means the request was started. Errors raised when it completes are written
        /// to the error log.
        /// </summary>
        public Result SaveChangesAsync()
        {
            Result result = new Result();

            try
            {
                // The context is passed as the async state so the callback can finish the save
                // with EndSaveChanges on that same context; errors at completion surface only in
                // there.
                _context.BeginSaveChanges(SaveChangesOptions.Batch, c =>
                {
                    try
                    {
                        (c.AsyncState as DataServiceContext).EndSaveChanges(c);
                    }
                    catch (Exception ex)
                    {
                        // A completion error has no caller to return to, so the built message is
                        // written to the error log with a notification instead.
                        ErrorLog.CreateEntryAndNotify(eErrorType.Error, "ENTITYFRAMEWORKDAC", "SaveChangesAsync", CreatErrorLogEntry(ex).Message);
                    }
                }, _context);

                result.Success = true;
            }
            catch (Exception ex)
            {
                result = CreatErrorLogEntry(ex);
            }

            return result;
        }

        private Result CreatErrorLogEntry(Exception ex)
        {
            string exceptionMessage = string.Empty;

            try
            {
                if (ex.InnerException != null)
                {
                    // The inner exception's message is parsed as XML and Value keeps only its
                    // text, e.g. <error><message>Key exists</message></error> becomes
                    // "EntityFramework: Key exists".
                    exceptionMessage = XElement.Parse(ex.InnerException.Message).Value;
                }
                else
                {
                    exceptionMessage = ex.Message;
                }
            }
            catch
            {
                // Reached only when the inner message is not valid XML, since the other branch
                // cannot throw; the raw inner message is used then.
                exceptionMessage = ex.InnerException.Message;
            }

            Result result = new Result();
            result.Message = string.Format("EntityFramework: {0}", exceptionMessage);
            result.Success = false;

            return result;
        }

        #endregion BasicCommands

        #region LoadMethods


        /// <summary>
        /// Fetches the named navigation property from the service into entity; unlike the other
        /// methods, failures here are not caught.
        /// </summary>
        public void LoadProperty(T entity, string propertyName)
        {
            _context.LoadProperty(entity, propertyName);
        }


        #endregion LoadMethods

        private void AttachEntityToContext(T entity)
        {
            // Compares by reference, so a different object carrying the same key is not counted as
            // attached and AttachTo is called for it.
            if (_context.Entities.Any(descriptor => descriptor.Entity == entity) == false) // Entity is not attached already
{
                _context.AttachTo(typeof(T).Name, entity);
}
        }


        /// <summary>
        /// Collects pending inserts and edits in this context; deleted and unchanged entities are
        /// left out, and T1 need not be T because the context also tracks entities loaded through
        /// LoadProperty.
        /// </summary>
        public List<T1> GetAllModifiedOrAddedEntities<T1>()
        {
            List<T1> listType = new List<T1>();
            List<EntityDescriptor> changes = _context.Entities.Where(ed => ed.State == EntityStates.Modified || ed.State == EntityStates.Added).ToList();

            foreach (EntityDescriptor ed in changes)
            {
                // Exact type match: an entity whose type derives from T1 is not included.
                if (ed.Entity.GetType().Equals(typeof(T1)))
                {
                    listType.Add((T1)ed.Entity);
                }
            }

            return listType;
        }
    }
}
